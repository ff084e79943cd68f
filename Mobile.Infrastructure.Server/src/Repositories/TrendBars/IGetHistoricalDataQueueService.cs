/*
 * Contract for queuing a history request; the returned promise stands for that request's result
 * and takes a cancellation token.
 */
using System.Threading;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Repositories.TrendBars
{
    public interface IGetHistoricalDataQueueService<TResult>
        where TResult : PromiseResult
    {
        IPromise<TResult> LoadInQueue(IGetHistoricalDataFromServerPromise<TResult> promise, CancellationToken cancellationToken);
    }
}
