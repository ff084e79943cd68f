/*
 * Decides whether a tap trade may go ahead. Instant mode passes without asking; any other mode
 * shows a modal confirmation that describes the trade.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Instant taps trade at once; otherwise the user confirms side, size and symbol first.
    /// </summary>
    public class TapTradeConfirmationService : ITapTradeConfirmationService
    {
        private readonly IDialogService _dialogService;
        private readonly ISizeFormatter _sizeFormatter;

        public TapTradeConfirmationService(IDialogService dialogService, ISizeFormatter sizeFormatter)
        {
            _dialogService = dialogService;
            _sizeFormatter = sizeFormatter;
        }

        public async Task<bool> AskForConfirmationIfNeeded(TapTradeMode tradeMode, TradeSide tradeSide, Size size, ISymbol symbol, IPublicCancellationToken cancellationToken)
        {
            // Returns before any formatting or dialog, so instant mode never touches the formatter
            // or the dialog service.
            if (tradeMode == TapTradeMode.Instantly)
            {
                return true;
            }

            // The side's name, the size formatted for the symbol, and the symbol's name, separated
            // by single spaces.
            var content = $"{tradeSide} {_sizeFormatter.Format(size, symbol)} {symbol.Name}";
            var result = await _dialogService.ShowModalConfirmationAsync(MobileStrings.ConfirmationRequiredTitle, content, MobileStrings.OK, MobileStrings.Cancel, cancellationToken);
            // The result is whatever SucceededWith(true) returns for the dialog outcome; the token
            // is passed on to the dialog.
            return result.SucceededWith(true);
        }
    }
}
