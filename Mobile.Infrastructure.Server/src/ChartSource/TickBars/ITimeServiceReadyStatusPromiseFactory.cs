/*
 * Creates a cancellable promise resolving with a PromiseResult for the time service ready status.
 */
using System.Threading;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.ChartSource.TickBars
{
    public interface ITimeServiceReadyStatusPromiseFactory
    {
        IPromise<PromiseResult> Create(CancellationToken cancellationToken);
    }
}
