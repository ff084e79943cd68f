/*
 * Builds the entry price view model for an order prototype. This singleton passes only the details
 * view model factory along with the caller's order, panel context and price source. It gives no
 * order command factory or trading command service, unlike the pending order factory.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades
{
    [Export(InstanceKind.Singleton, typeof(IOrderPrototypeEntryPriceViewModelFactory))]
    public class OrderPrototypeEntryPriceViewModelFactory : IOrderPrototypeEntryPriceViewModelFactory
    {
        private readonly IFactory<IOrder, IPanelContext, IPendingOrderDetailsViewModel> _pendingOrderDetailsViewModelFactory;

        public OrderPrototypeEntryPriceViewModelFactory(IFactory<IOrder, IPanelContext, IPendingOrderDetailsViewModel> pendingOrderDetailsViewModelFactory)
        {
            _pendingOrderDetailsViewModelFactory = pendingOrderDetailsViewModelFactory;
        }

        /// <summary>
        /// Returns a new view model on every call.
        /// </summary>
        public IPendingOrderEntryPriceViewModel Create(IOrder order, IPanelContext panelContext, IEntryPriceValidatableValueSource entryPriceValidatableValueSource)
        {
            return new OrderPrototypeEntryPriceViewModel(order, panelContext, entryPriceValidatableValueSource, _pendingOrderDetailsViewModelFactory);
        }
    }
}
