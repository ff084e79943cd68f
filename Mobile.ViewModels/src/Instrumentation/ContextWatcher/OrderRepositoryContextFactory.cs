/*
 * Looks up a pending order by id in the repository's current items and wraps it in a new context,
 * completing at once without awaiting anything.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Orders;

namespace Mobile.ViewModels.Instrumentation.ContextWatcher
{
    /// <summary>
    /// Wraps the pending order with the id in a context; null when there is no such pending order.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IOrderRepositoryContextFactory))]
    public class OrderRepositoryContextFactory : IOrderRepositoryContextFactory
    {
        private readonly IPendingOrderRepository _pendingOrderRepository;

        public OrderRepositoryContextFactory(IPendingOrderRepository pendingOrderRepository)
        {
            _pendingOrderRepository = pendingOrderRepository;
        }

        public Task<IContext<IOrder>?> CreateAsync(long initialPositionId, IPublicCancellationToken cancellationToken)
        {
            // A linear scan of the current items, in which the first order whose Id equals the
            // given id wins.
            var order = _pendingOrderRepository.Items.FirstOrDefault(item => item.Id == initialPositionId);
            // Returns an already completed task whose result is null when no order matched.
            return Task.FromResult(order == null ? null : (IContext<IOrder>?)new Context<IOrder>(order));
        }
    }
}
