/*
 * Asks the user to confirm a change to a trading position and returns whether they did. It formats
 * four values into the caller's format string: the position's localized trade side, its size
 * formatted for its symbol, its translated symbol name and its id. It then shows the message in a
 * confirmation dialog with OK and Cancel buttons.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Trading.Positions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Dialogs.ChangePositionConfirmationDialog
{
    [Export(typeof(IChangePositionConfirmationDialogService))]
    public class ChangePositionConfirmationDialogService : IChangePositionConfirmationDialogService
    {
        private readonly IDialogService _dialogService;
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ISymbolNameTranslatorService _symbolNameTranslatorService;
        private readonly ITradeSideLocalizationService _tradeSideLocalizationService;

        public ChangePositionConfirmationDialogService(IDialogService dialogService, ISizeFormatter sizeFormatter, ISymbolNameTranslatorService symbolNameTranslatorService, ITradeSideLocalizationService tradeSideLocalizationService)
        {
            _dialogService = dialogService;
            _sizeFormatter = sizeFormatter;
            _symbolNameTranslatorService = symbolNameTranslatorService;
            _tradeSideLocalizationService = tradeSideLocalizationService;
        }

        public async Task<bool> ShowDialogAsync(IPosition position, string title, string messageStringFormat)
        {
            // Asserts that the call is on the main thread before any formatting or dialog work
            // starts.
            ThreadAssert.IsMain();

            var tradeSideString = _tradeSideLocalizationService.ToLocalizedString(position.TradeSide);
            var positionSizeString = _sizeFormatter.Format(position.Size, position.Symbol);
            var positionSymbolName = _symbolNameTranslatorService.Translate(position.SymbolName, true);
            // The arguments map to {0} side, {1} size, {2} symbol name and {3} id. For example,
            // the format "{0} {1} {2} (#{3})" with side "Buy", size "1.5", name "EURUSD" and id 42
            // gives "Buy 1.5 EURUSD (#42)". A format with a placeholder above {3} throws
            // FormatException.
            var message = string.Format(messageStringFormat, tradeSideString, positionSizeString, positionSymbolName, position.Id);
            // No cancellation token is passed, so the caller cannot cancel the wait for an answer.
            var dialogResult = await _dialogService.ShowConfirmationAsync(title, message, MobileStrings.OK, MobileStrings.Cancel, PublicCancellationToken.None);
            return dialogResult
                .SucceededWith(true);
        }
    }
}
