/*
 * An Error popup for an order that was refused because short trading is not allowed. The caption
 * shows the order's entry price as a Quote, using the symbol's digit info. The description names
 * the localized trade side, the submitted size and the translated symbol name. Both public
 * properties delegate to private methods, so the text is built afresh on each read. The symbol is
 * cached from the order at construction.
 */
using Core.Container.Attributes;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading
{
    /// <summary>
    /// Transient export, so each resolution produces a separate popup for its own order.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IPendingOrderShortTradingNotAllowedNotification))]
    public class PendingOrderShortTradingNotAllowedPopupNotification : SingleStatePopupNotificationBase, IPendingOrderShortTradingNotAllowedNotification
    {
        private readonly IOrder _order;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ISymbol _symbol;
        private readonly ITradeSideLocalizationService _tradeSideLocalizationService;

        /// <summary>
        /// Unlike the filled and no-money popups, the order comes first here, followed by the
        /// services.
        /// </summary>
        public PendingOrderShortTradingNotAllowedPopupNotification(IOrder order,
            IPopupNotificationService popupNotificationService,
            ISizeFormatter sizeFormatter,
            ITradeSideLocalizationService tradeSideLocalizationService)
            : base(popupNotificationService, PopupNotificationState.Error)
        {
            _order = order;
            _sizeFormatter = sizeFormatter;
            _tradeSideLocalizationService = tradeSideLocalizationService;
            _symbol = _order.Symbol;
        }

        public override string Caption
        {
            get { return GetCaption(); }
        }

        public override string Description
        {
            get { return GetDescription(); }
        }

        private string GetCaption()
        {
            // Uses EntryPrice, not ExecutionPrice, because the caption reports the price the order
            // was not filled at.
            var vwap = new Quote(_symbol.DigitsInfo, _order.EntryPrice);
            return string.Format(MobileStrings.PendingOrderShortTradingNotAllowed_OrderNotFilledAt_0, vwap);
        }

        private string GetDescription()
        {
            // Placeholders 0 to 2 take the localized trade side, the formatted submitted size and
            // the translated symbol name. The submitted size is used rather than the executed
            // size.
            return string.Format(MobileStrings.PendingOrderShortTradingNotAllowed_YourOrderTo_0_1_of_2_HasFailed, 
                _tradeSideLocalizationService.ToLocalizedString(_order.TradeSide), _sizeFormatter.Format(_order.SubmittedSize, _symbol), SymbolNameTranslator.Translate((_symbol).Name, true));
        }
    }
}
