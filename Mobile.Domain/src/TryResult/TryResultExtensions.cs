namespace Mobile.Domain.TryResult
{
    public static class TryResultExtensions
    {
        /// <summary>A successful result holding the value.</summary>
        public static TryResult<T> ToTryResult<T>(this T value) => TryResult.From(value);
    }
}
