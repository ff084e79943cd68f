/*
 * Card for a rejected order. The base builds the shared order texts under the rejected title, and
 * this class adds the message, the reject reason and a new-order command. That command tracks the
 * tap, then opens order creation preset with the item's side and symbol. The card owns the command
 * and disposes it before the base.
 */
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Analytic.Events;
using Mobile.ViewModels.Apps.Blotter.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// Card for an order the server rejected; its command opens a new order for the same symbol and
    /// side, so the order can be repeated.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IOrderRejectedItemViewModel))]
    public sealed class OrderRejectedItemViewModel : OrderItemViewModelBase, IOrderRejectedItemViewModel
    {
        public OrderRejectedItemViewModel(OrderBlotterItem item, IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IBlotterSizeFormatter blotterSizeFormatter, IAnalyticService analyticService, INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory)
            : base(item, MobileStrings.PendingOrderRejected, blotterTimeValueSourceFactory, blotterSizeFormatter, analyticService)
        {
            // The execution price fills placeholder 0 of the localized message.
            MainMessageText = string.Format(MobileStrings.PendingOrderShortTradingNotAllowed_OrderNotFilledAt_0, item.ExecutionPrice);
            OrderId = item.OrderId;
            // The error code is shown exactly as the item gives it, with no lookup.
            RejectReasonText = item.ErrorCode;
            ShowDetailsText = MobileStrings.NewOrder;
            // The lambda captures the item and the navigation service. Only side and symbol reach
            // the new order, so size and price are not carried over.
            ShowDetailsCommand = navigationCommandFactory.Create(() =>
            {
                AnalyticService.Track(new RepeatOrderTapAnalyticEvent(ItemId, AnalyticItemType));
                navigationService.Push(typeof(CreateOrderViewModel),
                    new CreateOrderViewModelParameters { TradeSide = item.TradeSide, SymbolName = item.SymbolName });
            });
        }

        public override string MainMessageText { get; }
        /// <summary>
        /// The item carries no order type.
        /// </summary>
        public string OrderTypeString => null;
        public long OrderId { get; }
        public string ShowDetailsText { get; }
        public string RejectReasonText { get; }
        public INavigationCommand ShowDetailsCommand { get; }

        public override void Dispose()
        {
            ShowDetailsCommand.Dispose();
            base.Dispose();
        }
    }
}
