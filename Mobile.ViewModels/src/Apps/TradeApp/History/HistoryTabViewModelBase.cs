/*
 * Shared base for the trade history tabs. It filters the light-deal repository twice: once with
 * the tab's filter, which feeds the list and RealizedPL, and once with the for-total filter, which
 * feeds RealizedTotalPL. Subclasses supply the sorting and period through GetFilterSettings and
 * must call Initialize, because the sorted view model collection is created there and not in the
 * constructor. UpdateItemsCollection re-sorts with a comparer built from the current settings. The
 * filter description text is rebuilt when the date range service becomes ready, when it requests
 * recalculation, and when the culture changes. Dispose detaches these handlers and then disposes
 * the objects this class created or received.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Core.Tools.Performance;
using Mobile.Domain;
using Mobile.Domain.Account;
using Mobile.Domain.Deals;
using Mobile.Domain.Localization;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Symbols.SymbolStatus.Factories;
using Mobile.Domain.Time;
using Mobile.Domain.Trade.History;
using Mobile.Domain.Trading.Deals;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.Header;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using Core.Tools.Extensions;
using Mobile.Domain.Trade.TradeStatistics;
using Mobile.ViewModels.Extensions;
using IDisposable = System.IDisposable;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public abstract class HistoryTabViewModelBase : ViewModel, IHistoryTabViewModel, ICurrentCultureChangedListener
    {
        #region Fields

        private readonly IDealViewModelComparerFactory _dealViewModelComparerFactory;
        private readonly IDealViewModelFactory _dealViewModelFactory;
        private readonly IMobileThreadSafeField<string> _filterDescriptionString;
        private readonly IFilteredRepositoryItemsCollection<IClosingLightDeal> _filteredDeals;
        private readonly IFilteredRepositoryItemsCollection<IClosingLightDeal> _filteredDealsForTotal;
        private readonly IHistoryFilter _historyFilter;
        private readonly IHistoryFilterDateRangeService _historyFilterDateRangeService;
        private readonly IHistoryFilter _historyFilterForTotal;
        private readonly IMobileThreadSafeField<UIThreadCollection<IDealViewModel>> _itemsField;
        private readonly IHistoryTabViewModelToolbarItemsProvider _tabToolbarItemsProvider;
        private readonly IViewModelCollectionFactory _viewModelCollectionFactory;
        /// <summary>
        /// Stays null until Initialize runs. UpdateItemsCollection then replaces its comparer in
        /// place.
        /// </summary>
        private ISortedViewModelCollection<IDealViewModel> _sortedViewModelCollection;
        /// <summary>
        /// Protected so that subclasses can read their own settings section from it. The
        /// constructor sets it, and a subclass may assign it again.
        /// </summary>
        protected IHistoryFilterSettingsStorage HistoryFilterSettingsStorage;
        private readonly ICurrentCultureService _currentCultureService;
        
        #endregion

        protected HistoryTabViewModelBase(
            IHistoryFilterFactory historyFilterFactory,
            ILightDealRepository lightDealRepository,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            IDealViewModelFactory dealViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IFactory<IRepositoryItems<IClosingLightDeal>, IRealizedPnLValueSource> realizedPnLFactory,
            TabsViewType tabsViewType,
            IHistoryTabViewModelToolbarItemsProvider historyTabViewModelToolbarItemsProvider,
            IDealViewModelComparerFactory dealViewModelComparerFactory,
            IHistoryFilterDateRangeService historyFilterDateRangeService, 
            IHistoryFilterSettingsStorage historyFilterSettingsStorage, 
            IHistoryTabHeaderViewModelBase historyTabHeaderViewModel,
            ICurrentCultureService currentCultureService)
        {
            HistoryFilterSettingsStorage = historyFilterSettingsStorage;
            _currentCultureService = currentCultureService;
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
            _dealViewModelFactory = dealViewModelFactory;
            _viewModelCollectionFactory = viewModelCollectionFactory;
            _dealViewModelComparerFactory = dealViewModelComparerFactory;
            _historyFilterDateRangeService = historyFilterDateRangeService;

            // The using block times the construction work, and the measurement ends when the block
            // exits.
            using (SystemTrace.Measure(() => "HistoryTabViewModelBase ctor"))
            {
                TabsViewType = tabsViewType;
                LoadingStatusViewModel = loadingStatusViewModelFactory.Create(lightDealRepository);
                HistoryTabHeaderViewModel = historyTabHeaderViewModel;
                
                _historyFilter = historyFilterFactory.Create();
                _historyFilterForTotal = historyFilterFactory.CreateForTotal();
                // Both filtered collections wrap the same repository items. Only the filter
                // differs, so the list and the total can hold different deals.
                _filteredDeals = filteredRepositoryItemsCollectionFactory.Create(lightDealRepository.Items, _historyFilter);
                _filteredDealsForTotal = filteredRepositoryItemsCollectionFactory.Create(lightDealRepository.Items, _historyFilterForTotal);
                _itemsField = MobileThreadSafeFields.CreateMutable(this, Array.Empty<IDealViewModel>().AsUIThreadCollection());
                // Each P/L source is built over its own filtered collection and wrapped for
                // thread-safe access from view models.
                RealizedPL = realizedPnLFactory.Create(_filteredDeals).ToThreadSafeViewModel();
                RealizedTotalPL = realizedPnLFactory.Create(_filteredDealsForTotal).ToThreadSafeViewModel();
                _filterDescriptionString = MobileThreadSafeFields.CreateMutable<string>(this);
                _tabToolbarItemsProvider = historyTabViewModelToolbarItemsProvider;
                // One handler serves both events. Each event recomputes the description, which
                // stays empty until the service reports IsReady.
                _historyFilterDateRangeService.IsReadyChanged += UpdateFilterDescriptionString;
                _historyFilterDateRangeService.RecalculationRequired += UpdateFilterDescriptionString;
            }
        }

        protected void Initialize()
        {
            // Calls the virtual GetFilterSettings through CreateComparer, so the subclass must be
            // able to return its settings by the time it calls Initialize.
            _sortedViewModelCollection = _viewModelCollectionFactory.CreateSorted(_filteredDeals, _dealViewModelFactory.Create, CreateComparer());
            Items = _sortedViewModelCollection.AsUIThreadCollection();
        }

        /// <summary>
        /// Reads the settings on every call, so the comparer always matches the current sorting
        /// type and column.
        /// </summary>
        private IItemsComparer<IDealViewModel> CreateComparer()
        {
            IHistoryFilterSymbolSettings filterSettings = GetFilterSettings();
            return _dealViewModelComparerFactory.Create(filterSettings.SortingType, filterSettings.SortBy);
        }

        protected abstract IHistoryFilterSymbolSettings GetFilterSettings();

        /// <summary>
        /// Must run after Initialize, because the sorted collection only exists from then on. It
        /// swaps the comparer and re-sorts the existing items without rebuilding their view models.
        /// </summary>
        protected void UpdateItemsCollection()
        {
            _sortedViewModelCollection.NotNull().SetComparerAndSort(CreateComparer());
        }

        protected void UpdateFilterDescriptionString()
        {
            FilterDescriptionString = CalculateFilterDescription();
        }

        private string CalculateFilterDescription()
        {
            // Until the date range service is ready, the description is empty rather than showing
            // a range that is not yet computed.
            if (!_historyFilterDateRangeService.IsReady)
            {
                return string.Empty;
            }

            IHistoryFilterSymbolSettings settings = GetFilterSettings();
            (DateTime from, DateTime to) = _historyFilterDateRangeService.CalculateRangeInUserTime(settings);
            // The result is the period's display name, a colon, and the from and to dates in the
            // user's time, each formatted with the day/month/year pattern and joined by a dash.
            return settings.Period.ToDisplayName() + ": " + "{0:dd/MM/yyyy}".Format(from) + " - " + "{0:dd/MM/yyyy}".Format(to);
        }

        /// <summary>
        /// The event handlers are detached before the description field is disposed, so neither a
        /// date range event nor a culture event can reach that field once it is gone.
        /// </summary>
        public virtual void Dispose()
        {
            _historyFilterDateRangeService.IsReadyChanged -= UpdateFilterDescriptionString;
            _historyFilterDateRangeService.RecalculationRequired -= UpdateFilterDescriptionString;
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
            HistoryTabHeaderViewModel.Dispose();
            LoadingStatusViewModel.Dispose();
            RealizedPL.Dispose();
            RealizedTotalPL.Dispose();
            _filterDescriptionString.Dispose();
            // Items exists only after Initialize has run.
            Items.NotNull().Dispose();
            _filteredDeals.Dispose();
            _filteredDealsForTotal.Dispose();
            _tabToolbarItemsProvider.Dispose();
            _itemsField.Dispose();
            _historyFilter.Dispose();
            _historyFilterForTotal.Dispose();
        }

        /// <summary>
        /// Assigned only by Initialize and never replaced after that, even when the list is
        /// re-sorted.
        /// </summary>
        public UIThreadCollection<IDealViewModel> Items { get; private set; }
        public IThreadSafeValueSourceViewModel<decimal> RealizedPL { get; }
        public IThreadSafeValueSourceViewModel<decimal> RealizedTotalPL { get; }

        /// <summary>
        /// Backed by a thread-safe field, so any thread can read or set the value.
        /// </summary>
        public string FilterDescriptionString
        {
            get => _filterDescriptionString.Get();
            private set => _filterDescriptionString.Set(value);
        }

        public TabsViewType TabsViewType { get; }

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }
        public IHistoryTabHeaderViewModelBase HistoryTabHeaderViewModel { get; }

        public string Title => MobileStrings.History;
        public string AnalyticScreenId => "History";
        /// <summary>
        /// This tab never shows an info message.
        /// </summary>
        public string TabInfoMessage => null;
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection => _tabToolbarItemsProvider.TabToolbarItemViewModelCollection;
        
        /// <summary>
        /// When the culture changes, the description is rebuilt, so the period name and the dates
        /// are produced again under the new culture.
        /// </summary>
        void ICurrentCultureChangedListener.OnCurrentCultureChanged()
        {
            UpdateFilterDescriptionString();
        }
    }
}
