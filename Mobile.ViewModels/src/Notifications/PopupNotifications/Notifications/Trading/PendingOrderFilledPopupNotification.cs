/*
 * A Success popup for a pending order that has been filled. The caption shows the execution price
 * as a Quote, using the symbol's digit info. The description fills a localized sentence with the
 * order type, id, executed size, translated symbol name, entry price and that same quote. The
 * symbol is taken from the order once at construction, but the prices and sizes are read from the
 * order each time a property is read.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading
{
    /// <summary>
    /// Exported as transient, so the container gives each resolution a new instance bound to its
    /// own order.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IPendingOrderFilledNotification))]
    public class PendingOrderFilledPopupNotification : SingleStatePopupNotificationBase, IPendingOrderFilledNotification
    {
        private readonly IOrder _order;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ISymbol _symbol;

        public PendingOrderFilledPopupNotification(IPopupNotificationService popupNotificationService,
            IOrder order, ISizeFormatter sizeFormatter)
            : base(popupNotificationService, PopupNotificationState.Success)
        {
            _order = order;
            _sizeFormatter = sizeFormatter;
            // The symbol is captured once here, while the order's prices are still read on every
            // property access below.
            _symbol = _order.Symbol;
        }

        public override string Description
        {
            get
            {
                // The quote is rebuilt on each read from the current ExecutionPrice, after passing
                // it through NotNull.
                var vwap = new Quote(_symbol.DigitsInfo, _order.ExecutionPrice.NotNull());

                // Placeholders 0 to 5 take, in order: the upper-cased type string, the id, the
                // formatted executed size, the translated symbol name, the raw entry price and the
                // VWAP quote. The entry price is not wrapped in a Quote, so it does not get the
                // symbol's digit formatting.
                return string.Format(
                    MobileStrings.Trading_Your_0_OrderWithID_1_For_2_of_3_at_4_WasSuccessfullyFilledAtVWAP_5,
                    _order.TypeString.ToUpper(), (_order as IDomainObjectWithId).Id, _sizeFormatter.Format(_order.ExecutedSize, _symbol),  SymbolNameTranslator.Translate(_symbol.Name, true), _order.EntryPrice,
                    vwap);
            }
        }

        public override string Caption
        {
            get
            {
                // Rebuilds the same quote as Description, so caption and description show the same
                // execution price.
                var vwap = new Quote(_symbol.DigitsInfo, _order.ExecutionPrice.NotNull());
                return string.Format(MobileStrings.Trading_OrderFilledAt_0, vwap);
            }
        }
    }
}
