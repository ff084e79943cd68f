namespace Mobile.Domain.TryResult
{
    /// <summary>
    /// The result of an attempt that may find nothing: IsSuccess tells whether Value holds one.
    /// </summary>
    public class TryResult<T>
    {
        internal TryResult(bool isSuccess, T value)
        {
            IsSuccess = isSuccess;
            Value = value;
        }

        public bool IsSuccess { get; }

        public T Value { get; }
    }

    public static class TryResult
    {
        public static TryResult<T> From<T>(T value) => new TryResult<T>(true, value);

        public static TryResult<T> Fail<T>() => new TryResult<T>(false, default(T));
    }
}
