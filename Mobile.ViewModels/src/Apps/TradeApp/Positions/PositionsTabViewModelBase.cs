/*
 * Base for a positions tab. It filters the repository's positions and aggregated positions, wraps
 * them in sorted view-model collections for the UI thread, and derives tab state from them. A
 * change in the filtered or sorted position collection runs PositionsChanged, which refreshes the
 * count, badge, empty flag and close-all visibility. The aggregated-mode service and the
 * repository's loading flag decide whether the plain table or the aggregated list is shown;
 * changes to either refresh those two flags. Derived classes can read both filtered collections
 * through protected fields. Dispose unsubscribes the handlers and disposes what the constructor
 * created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Extensions;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Trading.Positions.Aggregation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory;
using Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated;
using Mobile.ViewModels.Apps.TradeApp.Positions.ParametersFactory;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public abstract class PositionsTabViewModelBase : ViewModel, IPositionsTabViewModel
    {
        private readonly ICalculatedField<string> _badgeText;
        private readonly ICalculatedField<bool> _isClosePositionsCommandVisible;
        private readonly ICalculatedField<bool> _isListEmpty;
        private readonly ICalculatedField<bool> _isShowingAggregatedPositions;
        private readonly ICalculatedField<bool> _isShowingPositionsTableView;

        private readonly IMobileAggregatedPositionModeService _mobileAggregatedPositionModeService;

        private readonly IPositionRepository _positionRepository;

        private readonly ICalculatedField<int> _positionsCount;
        /// <summary>
        /// The same filter builds FilteredPositions and is passed to the close-positions command
        /// factory. It is disposed through DisposeIfDisposable, so it doesn't have to implement
        /// IDisposable.
        /// </summary>
        private readonly IRepositoryItemsFilter<IPosition> _positionsFilter;
        private readonly ISortedViewModelCollection<IPositionViewModel> _sortedPositionsViewModelCollection;
        private readonly IPositionsTabViewModelToolbarItemsProvider _tabToolbarItemsProvider;

        /// <summary>
        /// Protected for derived tabs; the base class disposes both in Dispose.
        /// </summary>
        protected readonly IFilteredRepositoryItemsCollection<IAggregatedPosition> FilteredAggregatedPositions;
        protected readonly IFilteredRepositoryItemsCollection<IPosition> FilteredPositions;

        protected PositionsTabViewModelBase(IRepositoryItemsFilter<IPosition> positionsFilter,
            IRepositoryItemsFilter<IAggregatedPosition> aggregatedPositionsFilter,
            ICreateMarketOrderViewModelParametersFactory createOrderViewModelParametersFactory,
            IPositionRepository positionRepository,
            IAggregatedPositionRepository aggregatedPositionRepository,
            IFactory<IPosition, IPositionViewModel> positionsViewModelFactory,
            IFactory<IAggregatedPosition, IAggregatedPositionViewModel> aggregatedPositionsViewModelFactory,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IMobileAggregatedPositionModeService mobileAggregatedPositionModeService,
            IFactory<IPositionsTabViewModelToolbarItemsProvider> positionsTabViewModelToolbarItemsProvider,
            ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,
            IExpandableCollectionAdapterFactory expandableCollectionAdapterFactory,
            IFactory<IRepositoryItemsFilter<IPosition>, IMobileCommand> navigateToClosePositionsCommandFactory)
        {
            _positionsFilter = positionsFilter;
            _positionRepository = positionRepository;
            _mobileAggregatedPositionModeService = mobileAggregatedPositionModeService;
            _mobileAggregatedPositionModeService.Changed += OnMobileAggregatedPositionModeServiceChanged;

            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(positionRepository);

            FilteredPositions = filteredRepositoryItemsCollectionFactory.Create(positionRepository.Positions,
                _positionsFilter);
            // Both this event and the sorted collection's Changed lead to PositionsChanged, so one
            // change can refresh the dependent fields twice.
            FilteredPositions.Changed += FilteredPositionsChanged;

            FilteredAggregatedPositions =
                filteredRepositoryItemsCollectionFactory.Create(aggregatedPositionRepository.Positions,
                    aggregatedPositionsFilter);

            // With the swap, 11:00 sorts before 10:00: comparer(11:00, 10:00) calls
            // CompareEntryTime(10:00, 11:00), which returns -1. A position with no entry time
            // sorts before timed ones: comparer(none, 10:00) calls CompareEntryTime(10:00, none),
            // which also returns -1.
            var comparerEntryTime = new ItemsRelayComparer<IPositionViewModel>(
                (first, second) => CompareEntryTime(second, first));

            _sortedPositionsViewModelCollection = viewModelCollectionFactory
                .CreateSorted(FilteredPositions, positionsViewModelFactory.Create,
                    (model, viewModel) => ReferenceEquals(model, viewModel.Position), comparerEntryTime);
            _sortedPositionsViewModelCollection.Changed += PositionsChanged;

            // Positions is the UI-thread wrapper over the sorted collection; Dispose disposes the
            // wrapper.
            Positions = _sortedPositionsViewModelCollection.AsUIThreadCollection();

            var comparerAggregatedPositions =
                new ItemsRelayComparer<IAggregatedPositionViewModel>(CompareAggregatedPositions);

            // Aggregated rows are ordered by symbol name, compared ordinally and case-sensitively,
            // so "XAUUSD" sorts before "eurusd" because uppercase letters have lower code points.
            var sortedAggregatedPositionsViewModelCollection = viewModelCollectionFactory
                .CreateSorted(FilteredAggregatedPositions, aggregatedPositionsViewModelFactory.Create,
                    (model, viewModel) => ReferenceEquals(model, viewModel.AggregatedPosition),
                    comparerAggregatedPositions);

            var aggregatedPositionExpandableCollection =
                expandableCollectionAdapterFactory.Create<object>(sortedAggregatedPositionsViewModelCollection);
            // The sorted aggregated collection is first wrapped in an expandable adapter typed as
            // object, then moved to the UI thread; AggregatedPositions is the object disposed
            // later.
            AggregatedPositions = aggregatedPositionExpandableCollection.AsUIThreadCollection();

            ClosePositionsCommand = navigateToClosePositionsCommandFactory.Create(_positionsFilter);
            ActionButtonCommand = createOrderActionButtonCommandFactory.Create(createOrderViewModelParametersFactory);

            _isClosePositionsCommandVisible =
                CalculatedFields.CreateCalculatedField(this, nameof(IsClosePositionsCommandVisible),
                    CalculateIsClosePositionsCommandVisible);

            _positionsCount = CalculatedFields.CreateCalculatedField(this, nameof(PositionsCount),
                () => _sortedPositionsViewModelCollection.Count());
            // Besides the direct refresh in PositionsChanged, the badge also follows the count
            // through this event.
            _positionsCount.Changed += OnPositionsCountChanged;

            _badgeText = CalculatedFields.CreateCalculatedField(this, nameof(BadgeText), CalculatePositions);

            _isListEmpty = CalculatedFields.CreateCalculatedField(this, nameof(IsListEmpty),
                () => _sortedPositionsViewModelCollection.Count == 0);

            // This flag and the next are mutually exclusive. Both are false while the repository
            // is loading. Once loading ends, the aggregated-mode setting picks exactly one of
            // them.
            _isShowingPositionsTableView = CalculatedFields.CreateCalculatedField(this, nameof(IsShowingPositionsTableView),
                () => !positionRepository.IsLoading && !mobileAggregatedPositionModeService.IsAggregatedModeEnabled);

            _isShowingAggregatedPositions = CalculatedFields.CreateCalculatedField(this, nameof(IsShowingAggregatedPositions),
                () => !positionRepository.IsLoading && mobileAggregatedPositionModeService.IsAggregatedModeEnabled);

            // Subscribed after both view-selection fields exist, so OnIsLoadingChanged never sees
            // them unassigned.
            positionRepository.IsLoadingChanged += OnIsLoadingChanged;

            _tabToolbarItemsProvider = positionsTabViewModelToolbarItemsProvider.Create();
        }

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection =>
            _tabToolbarItemsProvider.TabToolbarItemViewModelCollection;

        public string AnalyticScreenId => "Positions";

        public string TabInfoMessage => null;

        public bool IsListEmpty => _isListEmpty.Value;

        public bool IsShowingPositionsTableView => _isShowingPositionsTableView.Value;

        public bool IsShowingAggregatedPositions => _isShowingAggregatedPositions.Value;

        public UIThreadCollection<IPositionViewModel> Positions { get; }

        public IExpandableCollectionAdapter AggregatedPositions { get; }

        public IMobileCommand ClosePositionsCommand { get; }

        public bool IsClosePositionsCommandVisible => _isClosePositionsCommandVisible.Value;

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }
        public string Title => MobileStrings.Positions;

        public int PositionsCount => _positionsCount.Value;

        public IActionButtonCommand ActionButtonCommand { get; }
        public string BadgeText => _badgeText.Value;

        private string CalculatePositions()
        {
            // Reads the cached count field, so the count must be refreshed before the badge.
            // PositionsChanged refreshes them in that order.
            var positionsCount = _positionsCount.Value;

            // No badge when there are no positions. A count of 3 becomes "3", and 0 becomes null.
            if (positionsCount <= 0)
                return null;

            return positionsCount.ToString();
        }

        private void OnPositionsCountChanged()
        {
            _badgeText.Refresh();
        }

        /// <summary>
        /// The bool argument is ignored; both flags reread IsAggregatedModeEnabled from the
        /// service.
        /// </summary>
        private void OnMobileAggregatedPositionModeServiceChanged(bool obj)
        {
            _isShowingAggregatedPositions.Refresh();
            _isShowingPositionsTableView.Refresh();
        }

        private void OnIsLoadingChanged()
        {
            _isShowingAggregatedPositions.Refresh();
            _isShowingPositionsTableView.Refresh();
        }

        private bool CalculateIsClosePositionsCommandVisible()
        {
            // Hidden with zero or one position. It appears only when there are at least two
            // positions to close.
            return _sortedPositionsViewModelCollection.Count > 1;
        }

        /// <summary>
        /// Each of these four fields depends only on the sorted collection's count, so any
        /// membership change must refresh all of them.
        /// </summary>
        private void PositionsChanged()
        {
            _isClosePositionsCommandVisible.Refresh();
            _positionsCount.Refresh();
            _badgeText.Refresh();
            _isListEmpty.Refresh();
        }

        private void FilteredPositionsChanged()
        {
            PositionsChanged();
        }

        /// <summary>
        /// Ascending by entry time. When only the first item has no time it returns 1, placing it after
        /// the other; when only the second has none it returns -1. The caller swaps the arguments,
        /// which turns this into newest first.
        /// </summary>
        private static int CompareEntryTime(IPositionViewModel first, IPositionViewModel second)
        {
            if (first.EntryTime?.Value == null)
                return second.EntryTime?.Value == null ? 0 : 1;
            if (second.EntryTime?.Value == null)
                return -1;
            return first.EntryTime.Value.Value.CompareTo(second.EntryTime.Value.Value);
        }

        private static int CompareAggregatedPositions(IAggregatedPositionViewModel first,
            IAggregatedPositionViewModel second)
        {
            // Ordinal comparison gives a fixed, culture-independent order for symbol names.
            return string.Compare(first.SymbolName, second.SymbolName, StringComparison.Ordinal);
        }

        /// <summary>
        /// Virtual so derived tabs can release their own resources and then call this. The event
        /// handlers are removed first so that no refresh runs against collections that are already
        /// disposed.
        /// </summary>
        public virtual void Dispose()
        {
            _mobileAggregatedPositionModeService.Changed -= OnMobileAggregatedPositionModeServiceChanged;
            _sortedPositionsViewModelCollection.Changed -= PositionsChanged;
            _positionRepository.IsLoadingChanged -= OnIsLoadingChanged;
            _positionsCount.Changed -= OnPositionsCountChanged;
            FilteredPositions.Changed -= FilteredPositionsChanged;
            LoadingStatusViewModel.Dispose();
            ClosePositionsCommand.Dispose();
            // The filter was shared with ClosePositionsCommand, so it is disposed after that
            // command.
            _positionsFilter.DisposeIfDisposable();
            Positions.Dispose();
            AggregatedPositions.Dispose();
            _tabToolbarItemsProvider.Dispose();
            // The filtered collections are disposed after the UI wrappers built on top of them.
            FilteredPositions.Dispose();
            FilteredAggregatedPositions.Dispose();
            ActionButtonCommand.Dispose();
        }
    }
}
