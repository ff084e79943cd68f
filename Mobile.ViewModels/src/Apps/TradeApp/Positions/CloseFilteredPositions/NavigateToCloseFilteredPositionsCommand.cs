/*
 * A navigation command that opens the close-filtered-positions screen. On execution it asks a
 * factory for a view model built from the positions filter given at construction, then pushes that
 * view model onto the navigation stack. The base class supplies the back-stack event source and
 * the navigation service.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.FactoryMethod, typeof(INavigateToCloseFilteredPositionsCommand))]
    public class NavigateToCloseFilteredPositionsCommand : NavigationCommandBase, 
        INavigateToCloseFilteredPositionsCommand
    {
        private readonly IFactory<IRepositoryItemsFilter<IPosition>, ICloseFilteredPositionsViewModel>
            _closeFilteredPositionsViewModelFactory;

        /// <summary>
        /// Captured once, so every execution builds its view model from this same filter instance.
        /// </summary>
        private readonly IRepositoryItemsFilter<IPosition> _repositoryItemsFilter;

        public NavigateToCloseFilteredPositionsCommand(IRepositoryItemsFilter<IPosition> repositoryItemsFilter,
            IFactory<IRepositoryItemsFilter<IPosition>, ICloseFilteredPositionsViewModel> 
                closeFilteredPositionsViewModelFactory, IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource, 
            INavigationService navigationService) 
            : base(uiBackStackMainThreadEventSource, navigationService, true, false)
        {
            _repositoryItemsFilter = repositoryItemsFilter;
            _closeFilteredPositionsViewModelFactory = closeFilteredPositionsViewModelFactory;
        }

        protected override void ExecuteNavigation()
        {
            // A new view model is created on each execution, so each push gets its own instance.
            NavigationService.Push(_closeFilteredPositionsViewModelFactory.Create(_repositoryItemsFilter));
        }
    }
}
