/*
 * Creates a plain promise bound to a cancellation token; the queue service hands it to callers as
 * the wrapper they wait on.
 */
using System.Threading;
using Core.Container.Attributes;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Repositories.TrendBars
{
    [Export(InstanceKind.Singleton, typeof(IGetHistoricalDataPromiseWrapperFactory))]
    public class GetHistoricalDataPromiseWrapperFactory : IGetHistoricalDataPromiseWrapperFactory
    {
        /// <summary>
        /// Each call returns a new promise; nothing is shared between them.
        /// </summary>
        public Promise<TResult> Create<TResult>(CancellationToken cancellationToken)
        {
            return new Promise<TResult>(cancellationToken);
        }
    }
}
