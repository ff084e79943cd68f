/*
 * Builds the text for a popup that reports a partly filled pending order. The caption shows the
 * VWAP. The description shows the order type, id, sizes, translated symbol name, entry price and
 * VWAP. The constructor keeps the order and its symbol, and each property read formats the order's
 * current values again. The base gets the popup service and starts in the WaitingCache state.
 */
using Mobile.LocalizedStrings;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading
{
    /// <summary>
    /// Exported under both the interface and the concrete type. Being transient, each resolve gives
    /// a new notice for a single order.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IPendingOrderPartiallyFilledNotification), typeof(PendingOrderPartiallyFilledPopupNotification))]
    public class PendingOrderPartiallyFilledPopupNotification : SingleStatePopupNotificationBase, IPendingOrderPartiallyFilledNotification
    {
        private readonly IOrder _order;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ISymbol _symbol;

        public PendingOrderPartiallyFilledPopupNotification(ISizeFormatter sizeFormatter,
            IPopupNotificationService popupNotificationService, 
            IOrder order)
            : base(popupNotificationService, PopupNotificationState.WaitingCache)
        {
            _sizeFormatter = sizeFormatter;
            _order = order;
            // The symbol is read once here, so every later read of Caption or Description formats
            // with this same symbol.
            _symbol = _order.Symbol;
        }

        public override string Description
        {
            get
            {
                // SubmittedSize fills {2} and ExecutedSize fills {5}. An order submitted for 10
                // with 4 executed shows 10 as the order size and 4 as the filled amount.
                var vwap = new Quote(_symbol.DigitsInfo, _order.ExecutionPrice.NotNull());
                var filledSize = _sizeFormatter.Format(_order.ExecutedSize, _symbol);
                var orderSize = _sizeFormatter.Format(_order.SubmittedSize, _symbol);

                // The order must also implement IDomainObjectWithId; otherwise the as-cast gives
                // null and reading Id throws.
                return string.Format("Your {0} order #{1} for {2} of {3} at {4}, was partially filled for {5} at VWAP {6}.",
                    _order.TypeString.ToUpper(),
                    (_order as IDomainObjectWithId).Id,
                    orderSize,
                    SymbolNameTranslator.Translate(_symbol.Name, true),
                    _order.EntryPrice,
                    filledSize,
                    vwap);
            }
        }

        public override string Caption
        {
            get
            {
                // The VWAP quote is built the same way as in Description, using the symbol's
                // DigitsInfo, and is rebuilt on every read.
                var vwap = new Quote(_symbol.DigitsInfo, _order.ExecutionPrice.NotNull());
                return string.Format("Order Partially Filled at {0}", vwap);
            }
        }

    }
}
