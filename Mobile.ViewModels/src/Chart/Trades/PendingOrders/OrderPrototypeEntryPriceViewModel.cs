/*
 * Entry-price line for an order prototype. Unlike the base class, it writes the price back into
 * the prototype, continuously while scrolling and once more on touch up.
 */
using Core.Container;
using Mobile.Domain.Extensions;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    public class OrderPrototypeEntryPriceViewModel : OrderEntryPriceViewModelBase
    {
        private readonly IOrderPrototype _orderPrototype;

        public OrderPrototypeEntryPriceViewModel(
            IOrder order,
            IPanelContext panelContext,
            IEntryPriceValidatableValueSource entryPriceValidatableValueSource,
            IFactory<IOrder, IPanelContext, IPendingOrderDetailsViewModel> pendingOrderDetailsViewModelFactory)
            : base(order, panelContext, entryPriceValidatableValueSource, pendingOrderDetailsViewModelFactory)
        {
            // The order passed in must also be an IOrderPrototype, or this cast throws
            // InvalidCastException.
            _orderPrototype = (IOrderPrototype)order;
        }

        public override void TouchUp()
        {
            // Commits the shown Price, which is still the dragged override at this point, after
            // converting it with ToQuote against the prototype's symbol.
            _orderPrototype.SetEntryPrice(new Mobile.Domain.Trading.EntryPrice(Price.ToQuote(_orderPrototype.Symbol).Value));
        }

        public override void Scroll(double price)
        {
            // The base call sets the dirty override first, so the line and the prototype are both
            // updated to the same dragged price.
            base.Scroll(price);
            _orderPrototype.SetEntryPrice(new Mobile.Domain.Trading.EntryPrice(price.ToQuote(_orderPrototype.Symbol).Value));
        }
    }
}
