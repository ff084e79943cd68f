/*
 * Builds the text for the trade-buttons tutorial step from the default trade size shown on the
 * current symbol overview screen. The top view model must be a symbol overview. The code waits for
 * that view's initialization and then follows the current tab down to its size values. Any missing
 * link yields null with a log entry.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Services.Navigation;
//======================================================================================================================

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TradeButtons
{
    [Export(typeof(ITextForTradeButtonsTutorialStateProvider))]
    public class TextForTradeButtonsTutorialStateProvider : ITextForTradeButtonsTutorialStateProvider
    {
        private readonly ITopViewModelService _topViewModelService;

        public TextForTradeButtonsTutorialStateProvider(ITopViewModelService topViewModelService)
        {
            _topViewModelService = topViewModelService;
        }

        //------------------------------------------------------------------------------------------------------------------
        public async Task<string> Get()
        {
            var symbolOverviewViewModel = _topViewModelService.NavigatableViewModel as ISymbolOverviewViewModel;
            if (symbolOverviewViewModel == null)
            {
                _logger.Warn("TopViewModel is not ISymbolOverviewViewModel");
                return null;
            }

            // Because of this wait, the current tab view model is read only after the overview has
            // finished initializing.
            await symbolOverviewViewModel.Initialization;

            var symbolOverviewMainTabViewModel =
                _topViewModelService.MainThreadCurrentTabViewModel as ISymbolOverviewQuickTradeMainTabViewModel;

            // The null-conditional chain ends as null when the tab is not a quick-trade main tab
            // or has no main card or size view model.
            var sizeValuesViewModel = symbolOverviewMainTabViewModel?.SymbolOverviewMainCardViewModel?
                .TradeViewModel.SizeViewModel?.SizeValuesViewModel;

            if (sizeValuesViewModel != null)
            {
                // The size value and its label fill the resource string's two placeholders, {0}
                // and {1}.
                return string.Format(MobileStrings.Tutorial_TheFastestWayToSendTradingOrderIsViaTheseButtonsJustOneTapAndYourOrderWillBeSentWithDefaultQuantityOf__0__1__,
                                     sizeValuesViewModel.Value,
                                     sizeValuesViewModel.Label);
            }

            // These Info logs record which link in the chain was missing, and the Error below is
            // logged in every failure case that reaches this point.
            if (symbolOverviewMainTabViewModel == null)
            {
                _logger.Info("symbolOverviewMainTabViewModel == null");
            }
            else if (symbolOverviewMainTabViewModel.SymbolOverviewMainCardViewModel == null)
            {
                _logger.Info("SymbolOverviewMainCardViewModel == null");
            }
            
            _logger.Error("sizeValuesViewModel == null");

            return null;
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("TextForTradeButtonsTutorialStateProvider");
    }
}
