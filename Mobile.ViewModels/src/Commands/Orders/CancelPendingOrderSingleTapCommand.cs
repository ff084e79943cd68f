/*
 * Variant for single taps on a pending order, deciding from the quick trade settings whether to
 * cancel. The decision may require a modal confirmation dialog. The dialog names the order's
 * symbol and cannot be cancelled programmatically.
 */
using System.Threading.Tasks;
using Mobile.Domain.Connection;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Orders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Commands.Orders
{
    /// <summary>
    /// Quick trade off: the cancel is confirmed first. Single tap: cancels at once. With
    /// confirmation: confirmed first. Double tap mode: a single tap does nothing.
    /// </summary>
    public class CancelPendingOrderSingleTapCommand : CancelPendingOrderCommand, ICancelPendingOrderSingleTapCommand
    {
        private readonly IQuickTradeService _quickTradeService;
        private readonly IDialogService _dialogService;

        public CancelPendingOrderSingleTapCommand(IOrder order, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
            IServerConnectionStatusProvider serverConnectionStatusProvider, IQuickTradeService quickTradeService, IDialogService dialogService)
            : base(order, tradeCommandFactory, tradingCommandService, serverConnectionStatusProvider)
        {
            _quickTradeService = quickTradeService;
            _dialogService = dialogService;
        }

        protected override async Task<bool> ShouldCancel()
        {
            // Quick trade disabled always asks for confirmation, whatever mode is stored.
            if (!_quickTradeService.IsQuickTradeEnabled)
            {
                return await Confirm();
            }

            switch (_quickTradeService.Mode)
            {
                case QuickTradeMode.SingleTap:
                    return true;
                case QuickTradeMode.SingleTapWithConfirmation:
                    return await Confirm();
                // Covers DoubleTap and any other mode, where a single tap never cancels.
                default:
                    return false;
            }
        }

        /// <summary>
        /// The message is the localized Cancel text followed by a space and the symbol name; the
        /// buttons are Yes and Cancel.
        /// </summary>
        private async Task<bool> Confirm()
        {
            var result = await _dialogService.ShowModalConfirmationAsync(MobileStrings.ConfirmationRequiredTitle, MobileStrings.Cancel + " " + Order.SymbolName,
                MobileStrings.Yes, MobileStrings.Cancel, Core.Tools.Cancellation.PublicCancellationToken.None);
            // Only a result that succeeded with true confirms, so dismissing the dialog or
            // choosing Cancel leaves the order in place.
            return result.SucceededWith(true);
        }
    }
}
