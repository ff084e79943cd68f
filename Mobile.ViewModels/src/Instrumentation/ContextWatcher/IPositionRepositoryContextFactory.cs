/*
 * Asynchronously builds a position context for an id, with cancellation; the task's result may be
 * null.
 */
using System.Threading.Tasks;
using Mobile.Domain.Context;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Instrumentation.ContextWatcher
{
    public interface IPositionRepositoryContextFactory
    {
        Task<IPositionContext?> CreateAsync(long positionId, IPublicCancellationToken cancellationToken);
    }
}
