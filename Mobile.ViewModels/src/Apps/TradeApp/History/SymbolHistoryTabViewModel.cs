/*
 * History tab for a single symbol. It configures the shared history tab base with parts scoped to
 * the symbol: a SymbolHistoryFilterFactory, a toolbar provider and a header built for the symbol
 * context, and the SymbolOverview tab type. Filter settings are read for the symbol context's
 * current name. A sorting or period change reported for that name rebuilds the item collection and
 * the filter description. The constructor stores the storage, subscribes, calls Initialize and
 * then does the first build, in that order.
 */
using Mobile.Domain.Deals;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Deals;
using Mobile.Domain.Trade.History;
using Mobile.Domain.Trade.TradeStatistics;
using Mobile.ViewModels.Apps.TradeApp.History.Header;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    [Export(InstanceKind.Transient, typeof(ISymbolHistoryTabViewModel), typeof(SymbolHistoryTabViewModel))]
    public sealed class SymbolHistoryTabViewModel : HistoryTabViewModelBase, ISymbolHistoryTabViewModel
    {
        private readonly ISymbolContext _symbolContext;

        /// <summary>
        /// The toolbar provider and the header are both created from the same symbol context passed
        /// to the filter factory, so every part of the tab follows the same symbol.
        /// </summary>
        public SymbolHistoryTabViewModel(ISymbolContext symbolContext,
            ILightDealRepository lightDealRepository,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            IDealViewModelFactory dealViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IFactory<IRepositoryItems<IClosingLightDeal>, IRealizedPnLValueSource> realizedPnLFactory,
            IFactory<ISymbolContext, ISymbolHistoryTabViewModelToolbarItemsProvider> symbolHistoryTabViewModelToolbarItemsProvider,
            IHistoryFilterSettingsStorage historyFilterSettingsStorage,
            IDealViewModelComparerFactory dealViewModelComparerFactory,
            IHistoryFilterDateRangeService historyFilterDateRangeService,
            IFactory<ISymbolContext, ISymbolHistoryTabHeaderViewModel> historyTabHeaderViewModelFactory,
            ICurrentCultureService currentCultureService)
            : base(new SymbolHistoryFilterFactory(symbolContext, historyFilterSettingsStorage, historyFilterDateRangeService), lightDealRepository, loadingStatusViewModelFactory,
                dealViewModelFactory, viewModelCollectionFactory,
                filteredRepositoryItemsCollectionFactory,
                realizedPnLFactory,
                TabsViewType.SymbolOverview,
                symbolHistoryTabViewModelToolbarItemsProvider.Create(symbolContext),
                dealViewModelComparerFactory, historyFilterDateRangeService,
				historyFilterSettingsStorage,
				historyTabHeaderViewModelFactory.Create(symbolContext),
				currentCultureService)
        {
            _symbolContext = symbolContext;
            // GetFilterSettings and the event handlers read this property, so it is set before the
            // subscriptions and the first update below.
            HistoryFilterSettingsStorage = historyFilterSettingsStorage;
            HistoryFilterSettingsStorage.SortingChangedForSymbol += OnSettingsChangedForSymbol;
            HistoryFilterSettingsStorage.PeriodChangedForSymbol += OnSettingsChangedForSymbol;
            // The first build of the item collection and its description runs here, after the
            // subscriptions are in place. The tab then shows the symbol's current settings without
            // waiting for a change event.
            Initialize();
            UpdateItemsCollection();
            UpdateFilterDescriptionString();
        }

        /// <summary>
        /// One handler serves both the sorting and the period event. Either one triggers a full
        /// rebuild, but only when the event names the symbol currently held by the context.
        /// </summary>
        private void OnSettingsChangedForSymbol(string symbolName)
        {
            if (symbolName != _symbolContext.Value.Name) return;

            UpdateItemsCollection();
            UpdateFilterDescriptionString();
        }

        /// <summary>
        /// The name is read on each call, so the settings always match the symbol the context holds
        /// at that moment.
        /// </summary>
        protected override IHistoryFilterSymbolSettings GetFilterSettings()
        {
            return HistoryFilterSettingsStorage.GetCurrentSettingsForSymbol(_symbolContext.Value.Name);
        }

        /// <summary>
        /// Both storage subscriptions are removed before the base class disposes its own resources.
        /// </summary>
        public override void Dispose()
        {
            HistoryFilterSettingsStorage.SortingChangedForSymbol -= OnSettingsChangedForSymbol;
            HistoryFilterSettingsStorage.PeriodChangedForSymbol -= OnSettingsChangedForSymbol;

            base.Dispose();
        }
    }
}
