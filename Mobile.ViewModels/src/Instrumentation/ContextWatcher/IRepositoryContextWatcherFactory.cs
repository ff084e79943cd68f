/*
 * Creates watchers for order and position contexts; the position variant takes the specialised
 * IPositionContext instead of IContext<IPosition>.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Instrumentation.ContextWatcher
{
    public interface IRepositoryContextWatcherFactory
    {
        IRepositoryContextWatcher<IOrder> CreateForOrder(IContext<IOrder> orderContext);
        IRepositoryContextWatcher<IPosition> CreateForPosition(IPositionContext positionContext);
    }
}
