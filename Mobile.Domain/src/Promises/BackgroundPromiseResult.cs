namespace Mobile.Domain.Promises
{
    /// <summary>
    /// The result of work done off the main thread.
    /// </summary>
    public class BackgroundPromiseResult<T> : PromiseResult
    {
        public BackgroundPromiseResult(bool succeed, T innerResult) : base(succeed)
        {
            InnerResult = innerResult;
        }

        public T InnerResult { get; }
    }
}
