/*
 * A navigation command that opens the extended close-filtered-positions screen, which adds a
 * symbol search panel. On execution it asks a factory for a view model built from the positions
 * filter given at construction and pushes it onto the navigation stack. It is built the same way
 * as the plain variant and differs only in the view model interface it requests.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.FactoryMethod, typeof(INavigateToExtendedCloseFilteredPositionsCommand))]
    public class NavigateToExtendedCloseFilteredPositionsCommand : NavigationCommandBase,
        INavigateToExtendedCloseFilteredPositionsCommand
    {
        private readonly IFactory<IRepositoryItemsFilter<IPosition>, IExtendedCloseFilteredPositionsViewModel>
            _extendedCloseFilteredPositionsViewModelFactory;

        /// <summary>
        /// Captured once, so every execution builds its view model from this same filter instance.
        /// </summary>
        private readonly IRepositoryItemsFilter<IPosition> _repositoryItemsFilter;

        public NavigateToExtendedCloseFilteredPositionsCommand(IRepositoryItemsFilter<IPosition> repositoryItemsFilter,
            IFactory<IRepositoryItemsFilter<IPosition>, IExtendedCloseFilteredPositionsViewModel> 
                extendedCloseFilteredPositionsViewModelFactory,
            IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource, INavigationService navigationService) 
            : base(uiBackStackMainThreadEventSource, navigationService, true, false)
        {
            _repositoryItemsFilter = repositoryItemsFilter;
            _extendedCloseFilteredPositionsViewModelFactory = extendedCloseFilteredPositionsViewModelFactory;
        }

        protected override void ExecuteNavigation()
        {
            // A new view model is created on each execution, so each push gets its own instance,
            // with its own symbol search state.
            NavigationService.Push(_extendedCloseFilteredPositionsViewModelFactory.Create(_repositoryItemsFilter));
        }
    }
}
