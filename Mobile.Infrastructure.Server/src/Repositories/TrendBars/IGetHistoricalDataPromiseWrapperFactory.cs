using System.Threading;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Repositories.TrendBars
{
    public interface IGetHistoricalDataPromiseWrapperFactory
    {
        /// <summary>
        /// The promise handed out for a queued request; it is cancelled with the token even while
        /// the request still waits in the queue.
        /// </summary>
        Promise<TResult> Create<TResult>(CancellationToken cancellationToken);
    }
}
