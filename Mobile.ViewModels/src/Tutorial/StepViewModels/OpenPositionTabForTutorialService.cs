/*
 * Gives tutorial steps a way to switch the symbol overview screen to its positions tab. It reads
 * the current screen from the top view model service on each call.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    [Export(InstanceKind.Singleton, typeof(IOpenPositionTabForTutorialService))]
    public class OpenPositionTabForTutorialService : IOpenPositionTabForTutorialService
    {
        private readonly ITopViewModelService _topViewModelService;

        public OpenPositionTabForTutorialService(ITopViewModelService topViewModelService)
        {
            _topViewModelService = topViewModelService;
        }

        /// <summary>
        /// When the shown view model is not a symbol overview, the as-cast yields null and the call
        /// does nothing.
        /// </summary>
        public void MoveToPositionTab()
        {
            (_topViewModelService.NavigatableViewModel as ISymbolOverviewViewModel)?.SetSelectedTab(typeof(ISymbolPositionsTabViewModel));
        }
    }
}
