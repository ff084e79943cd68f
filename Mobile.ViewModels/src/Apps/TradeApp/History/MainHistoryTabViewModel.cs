/*
 * History tab that covers deals on all symbols. It hands the base an
 * AllSymbolsHistoryFilterFactory and reads its sorting and period from the all-symbols settings in
 * the storage. It is exported per dependency, so each consumer gets its own tab and its own
 * subscriptions. A sorting change or a period change for all symbols both re-sort the list and
 * rebuild the description, and Dispose detaches both handlers before the base cleanup runs.
 */
using Mobile.Domain.Deals;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain;
using Mobile.Domain.Localization;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Time;
using Mobile.Domain.Trade.History;
using Mobile.Domain.Trade.TradeStatistics;
using Mobile.Domain.Trading.Deals;
using Mobile.ViewModels.Apps.TradeApp.History.Header;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    [Export(InstanceKind.PerDependency, typeof(IMainHistoryTabViewModel), typeof(MainHistoryTabViewModel))]
    public sealed class MainHistoryTabViewModel : HistoryTabViewModelBase, IMainHistoryTabViewModel
    {
        public MainHistoryTabViewModel(
            ILightDealRepository lightDealRepository,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            IDealViewModelFactory dealViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory, 
            IFactory<IRepositoryItems<IClosingLightDeal>, IRealizedPnLValueSource> realizedPnLFactory,
            IFactory<IMainHistoryTabViewModelToolbarItemsProvider> mainHistoryTabViewModelToolbarItemsProvider,
            IHistoryFilterSettingsStorage historyFilterSettingsStorage,
            IDealViewModelComparerFactory dealViewModelComparerFactory,
            IHistoryFilterDateRangeService historyFilterDateRangeService,
            ILocalTimeService localTimeService,
            IFactory<IMainHistoryTabHeaderViewModel> historyTabHeaderViewModelFactory,
            ICurrentCultureService currentCultureService)
            : base(new AllSymbolsHistoryFilterFactory(historyFilterSettingsStorage, historyFilterDateRangeService),
                lightDealRepository, 
                loadingStatusViewModelFactory, 
                dealViewModelFactory, 
                viewModelCollectionFactory, 
                filteredRepositoryItemsCollectionFactory, 
                realizedPnLFactory, 
                TabsViewType.MainTabs, 
                mainHistoryTabViewModelToolbarItemsProvider.Create(), 
                dealViewModelComparerFactory, 
                historyFilterDateRangeService, 
                historyFilterSettingsStorage,
                historyTabHeaderViewModelFactory.Create(),
                currentCultureService)
        {
            // The base constructor has already stored this same storage, so this assignment leaves
            // the field's value unchanged.
            HistoryFilterSettingsStorage = historyFilterSettingsStorage;
            HistoryFilterSettingsStorage.SortingChangedForAll += OnSettingsChangedForAll;
            HistoryFilterSettingsStorage.PeriodChangedForAll += OnSettingsChangedForAll;
            
            // Must come before UpdateItemsCollection, which needs the sorted collection that
            // Initialize creates.
            Initialize();
            
            // Initialize already sorted with the current comparer, so this call applies the same
            // settings again. The description is built here as well, so it is present from the
            // start.
            UpdateItemsCollection();
            UpdateFilterDescriptionString();
        }

        /// <summary>
        /// One handler serves both storage events. A period change therefore also re-sorts the
        /// list, and a sorting change also rebuilds the description.
        /// </summary>
        private void OnSettingsChangedForAll()
        {
            UpdateItemsCollection();
            UpdateFilterDescriptionString();
        }

        /// <summary>
        /// Uses the all-symbols section of the storage rather than any per-symbol settings.
        /// </summary>
        protected override IHistoryFilterSymbolSettings GetFilterSettings() => 
            HistoryFilterSettingsStorage.CurrentAllSymbolsSettings;

        public override void Dispose()
        {
            // Both handlers are detached before base.Dispose, so a settings change cannot reach a
            // collection that has already been disposed.
            HistoryFilterSettingsStorage.SortingChangedForAll -= OnSettingsChangedForAll;
            HistoryFilterSettingsStorage.PeriodChangedForAll -= OnSettingsChangedForAll;
            base.Dispose();
        }
    }
}
