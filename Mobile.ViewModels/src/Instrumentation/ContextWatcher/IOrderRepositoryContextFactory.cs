/*
 * Asynchronously builds an order context from a position id, with cancellation; the task's result
 * may be null.
 */
using System.Threading.Tasks;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Orders;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Instrumentation.ContextWatcher
{
    public interface IOrderRepositoryContextFactory
    {
        Task<IContext<IOrder>?> CreateAsync(long initialPositionId, IPublicCancellationToken cancellationToken);
    }
}
