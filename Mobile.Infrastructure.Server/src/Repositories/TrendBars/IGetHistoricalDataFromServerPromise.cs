using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Repositories.TrendBars
{
    /// <summary>
    /// A history request that starts only when Begin is called, so a queue can hold it back.
    /// </summary>
    public interface IGetHistoricalDataFromServerPromise<out TResult> : IExecutablePromise<TResult>
        where TResult : PromiseResult
    {
    }
}
