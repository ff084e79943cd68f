/*
 * Provides the main positions tab view model, which adds no behaviour of its own and hands all of
 * its work to PositionsTabViewModelBase. The constructor takes its services from the container and
 * forwards them unchanged. Before them it passes three fixed arguments of its own: an
 * AllItemsMatchFilter for single positions, another for aggregated positions, and a
 * NotSpecifiedSymbolMarketOrderParametersFactory, so no symbol is set in advance for order
 * parameters. To make a tab that filters positions differently or targets one symbol, derive from
 * the same base and pass other filters or another parameters factory in place of these three.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Positions.Aggregation;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    /// <summary>
    /// Exported under both the interface and the concrete type, so consumers can resolve the tab
    /// view model by either one.
    /// </summary>
    [Export(typeof(IMainPositionsTabViewModel), typeof(MainPositionsTabViewModel))]
    public class MainPositionsTabViewModel : PositionsTabViewModelBase, IMainPositionsTabViewModel
    {
        /// <summary>
        /// The three leading base arguments are built here and not injected, so they cannot be
        /// replaced through the container. The remaining parameters go to the base in the same
        /// order they arrive, and a change to the base signature must keep that order.
        /// </summary>
        public MainPositionsTabViewModel(
            IPositionRepository positionRepository,
            IAggregatedPositionRepository aggregatedPositionRepository,
            IFactory<IPosition, IPositionViewModel> positionsViewModelFactory,
            IFactory<IAggregatedPosition, IAggregatedPositionViewModel> aggregatedPositionsViewModelFactory,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IMobileAggregatedPositionModeService mobileAggregatedPositionModeService,
            IFactory<IMainPositionsTabViewModelToolbarItemsProvider> positionsTabViewModelToolbarItemsProviderFactory,
            ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,
            IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
            IFactory<IRepositoryItemsFilter<IPosition>, INavigateToExtendedCloseFilteredPositionsCommand> navigateToClosePositionsCommandFactory)
            : base(
                  new AllItemsMatchFilter<IPosition>(),
                  new AllItemsMatchFilter<IAggregatedPosition>(),
                  new NotSpecifiedSymbolMarketOrderParametersFactory(),
                  positionRepository,
                  aggregatedPositionRepository,
                  positionsViewModelFactory,
                  aggregatedPositionsViewModelFactory,
                  loadingStatusViewModelFactory,
                  viewModelCollectionFactory,
                  filteredRepositoryItemsCollectionFactory,
                  mobileAggregatedPositionModeService,
                  positionsTabViewModelToolbarItemsProviderFactory,
                  createOrderActionButtonCommandFactory,
                  expandableCollectionAdapterFactory,
                  navigateToClosePositionsCommandFactory
                )
        { }
    }
}
