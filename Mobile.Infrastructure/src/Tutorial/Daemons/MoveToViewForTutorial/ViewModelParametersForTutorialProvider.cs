/*
 * Builds the navigation parameters that MoveToViewForTutorialDaemon passes to the back-stack
 * factory for a tutorial target. Get checks the target in order. A trade app top type gets
 * parameters asking for the watchlist tab. A main-tab or positions-tab target gets symbol overview
 * parameters for that tab, plus the tutorial symbol name when ISymbolNameForTutorialProvider
 * returns one. Any other target gets null. The symbol name is awaited without cancellation.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    public interface IViewModelParametersForTutorialProvider
    {
        Task<object> Get(
            ITopViewModelAndCurrentTabViewModel topViewModelAndCurrentTabViewModel);
    }
    
    [Export(typeof(IViewModelParametersForTutorialProvider))]
    [InstancePerContainer]
    public class ViewModelParametersForTutorialProvider : IViewModelParametersForTutorialProvider
    {
        private readonly ISymbolNameForTutorialProvider _symbolNameForTutorialProvider;

        public ViewModelParametersForTutorialProvider(
            ISymbolNameForTutorialProvider symbolNameForTutorialProvider)
        {
            _symbolNameForTutorialProvider = symbolNameForTutorialProvider;
        }
        
        public async Task<object> Get(
            ITopViewModelAndCurrentTabViewModel topViewModelAndCurrentTabViewModel)
        {
            var viewModelType = topViewModelAndCurrentTabViewModel.TopViewModelType;
            // The top type is checked first, so a trade app target always asks for the watchlist
            // tab, whatever tab type it names.
            if (viewModelType.IsAssignableTo<TradeAppViewModel>())
            {
                var tradeAppParameters = new TradeAppViewModelParameters();
                tradeAppParameters.DesiredTabKind = TradeTabs.Watchlist;
                return tradeAppParameters;
            }

            var currentTabViewModelType = topViewModelAndCurrentTabViewModel.CurrentTabViewModelType;
            // Tab types are matched with IsAssignableTo, so subclasses also match. A null tab, as
            // for the activate-account target, skips both branches.
            if (currentTabViewModelType != null 
                && currentTabViewModelType.IsAssignableTo<SymbolOverviewQuickTradeMainTabViewModel>())
            {
                var mainTabParameters = new SymbolOverviewViewModelParameters();
                mainTabParameters.DesiredTabKind = SymbolOverviewTabs.MainTab;
                await SetSymbolNameToParametersIfNeeded(mainTabParameters);
                return mainTabParameters;
            }
            
            if (currentTabViewModelType != null 
                && currentTabViewModelType.IsAssignableTo<SymbolPositionsTabViewModel>())
            {
                var positionsTabParameters = new SymbolOverviewViewModelParameters();
                positionsTabParameters.DesiredTabKind = SymbolOverviewTabs.MyPositions;
                await SetSymbolNameToParametersIfNeeded(positionsTabParameters);
                return positionsTabParameters;
            }

            // Null is passed on unchanged to the back-stack factory, for example for the
            // create-live-account screen.
            return null;
        }

        private async Task SetSymbolNameToParametersIfNeeded(
            SymbolOverviewViewModelParameters parameters)
        {
            var symbolNameForTutorial = await _symbolNameForTutorialProvider.Get(PublicCancellationToken.None);
            // With no name available, SymbolName is simply left unset on the parameters.
            if (symbolNameForTutorial == null)
            {
                return;
            }

            parameters.SymbolName = symbolNameForTutorial;
        }
    }
}
