/*
 * Switches the tab of the screen that is already on top, instead of navigating anew, when a
 * tutorial step expects a particular tab. ChangeTabIfNeeded looks at the requested top view model
 * type. For the trade app it selects the tab on the trade app view model currently on top. For
 * symbol overview it first asks ISymbolNameForTutorialProvider for the tutorial symbol, and
 * selects the tab only if the open overview shows that symbol. The result tells
 * MoveToViewForTutorialDaemon whether it still has to rebuild the back stack.
 */
using System;
using System.Threading.Tasks;
using Mobile.Domain.Symbols;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    public interface IChangeTabForTutorialService
    {
        Task<bool> ChangeTabIfNeeded(ITopViewModelAndCurrentTabViewModel topViewModelAndCurrentTabViewModel);
    }

    [Export(typeof(IChangeTabForTutorialService))]
    [InstancePerContainer]
    public class ChangeTabForTutorialService : IChangeTabForTutorialService
    {
        private readonly ISymbolNameForTutorialProvider _symbolNameForTutorialProvider;
        private readonly ITopViewModelService _topViewModelService;

        public ChangeTabForTutorialService(
            ITopViewModelService topViewModelService, 
            ISymbolNameForTutorialProvider symbolNameForTutorialProvider)
        {
            _topViewModelService = topViewModelService;
            _symbolNameForTutorialProvider = symbolNameForTutorialProvider;
        }

        public async Task<bool> ChangeTabIfNeeded(ITopViewModelAndCurrentTabViewModel topViewModelAndCurrentTabViewModel)
        {
            var topViewModelType = topViewModelAndCurrentTabViewModel.TopViewModelType;
            var currentTabViewModelType = topViewModelAndCurrentTabViewModel.CurrentTabViewModelType;
            // The requested type is tested, but the tab is set only if the live
            // NavigatableViewModel really is a trade app. Otherwise control falls through to the
            // symbol-overview check.
            if (topViewModelType.IsAssignableTo<ITradeAppViewModel>())
            {
                if (_topViewModelService.NavigatableViewModel is ITradeAppViewModel tradeAppViewModel)
                {
                    _logger.Info($"Setting tab {currentTabViewModelType} for for tutorial");
                    tradeAppViewModel.SetSelectedTab(topViewModelAndCurrentTabViewModel.CurrentTabViewModelType);
                    return true;
                }
            }

            if (topViewModelType.IsAssignableTo<ISymbolOverviewViewModel>())
            {
                // The name is fetched with no cancellation, before the screen on top is inspected.
                var symbolName = await _symbolNameForTutorialProvider.Get(PublicCancellationToken.None);
                if (_topViewModelService.NavigatableViewModel is ISymbolOverviewViewModel symbolOverviewViewModel)
                {
                    // Names are compared with string equality. An overview showing a different
                    // symbol is left alone, and the method returns false.
                    if (symbolOverviewViewModel.SymbolContext?.Value.Name == symbolName)
                    {
                        _logger.Info($"Setting tab {currentTabViewModelType} for for tutorial");
                        symbolOverviewViewModel.SetSelectedTab(topViewModelAndCurrentTabViewModel.CurrentTabViewModelType);
                        return true;
                    }
                }
            }

            // False means no tab was set. Either the requested type matched neither branch, the
            // screen on top was of another kind, or the overview shows another symbol.
            return false;
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(
            "ChangeTabForTutorialService");
    }
}
