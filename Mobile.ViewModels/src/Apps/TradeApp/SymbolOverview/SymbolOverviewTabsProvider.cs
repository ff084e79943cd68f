/*
 * Creates the five tab view models of a symbol overview for one symbol context and registers them
 * with the active-tab registry. Dispose unregisters and disposes them. The class is exported per
 * dependency, so each consumer gets its own set of tabs. The first slot holds either the
 * quick-trade or the regular-trade main tab, chosen once at construction from the quick-trade
 * flag. The tabs follow the order the tab-kind dictionary lists: Overview, Positions, Orders,
 * Price Alerts, History.
 */
using System.Diagnostics.CodeAnalysis;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.TestInstrumentation;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Navigation.Registry;
using Mobile.ViewModels.Services.QuickTrade;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolOverviewTabsProvider))]
    public sealed class SymbolOverviewTabsProvider : MemoryTrackingObject, ISymbolOverviewTabsProvider
    {
        /// <summary>
        /// This registry receives every tab created here, and the same instance unregisters them in
        /// Dispose.
        /// </summary>
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;

        // ReSharper disable once TooManyDependencies
        public SymbolOverviewTabsProvider(
            ISymbolContext symbolContext, IActiveTabViewModelRegistry activeTabViewModelRegistry,
            IFactory<ISymbolContext, ISymbolOverviewQuickTradeMainTabViewModel> symbolOverviewQuickTradeMainTabViewModelFactory,
            IFactory<ISymbolContext, ISymbolOverviewRegularTradeMainTabViewModel> symbolOverviewRegularTradeMainTabViewModelFactory,
            IFactory<ISymbolContext, ISymbolPositionsTabViewModel> symbolPositionsTabViewModelFactory,
            IFactory<ISymbolContext, ISymbolOrdersTabViewModel> symbolOrdersTabViewModelFactory,
            IFactory<ISymbolContext, ISymbolPriceAlertsTabViewModel> symbolPriceAlertsTabViewModelFactory,
            IFactory<ISymbolContext, ISymbolHistoryTabViewModel> symbolHistoryTabViewModelFactory,
            IQuickTradeService quickTradeService)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            // Only the factory for the chosen main tab is called, so each provider holds exactly
            // one main-tab view model. The flag is not read again afterwards, so a change to it
            // takes effect only in a new provider.
            Tabs = new ITabViewModel[] 
            { 
                quickTradeService.IsQuickTradeEnabled ? symbolOverviewQuickTradeMainTabViewModelFactory.Create(symbolContext)
                    : symbolOverviewRegularTradeMainTabViewModelFactory.Create(symbolContext),
                symbolPositionsTabViewModelFactory.Create(symbolContext),
                symbolOrdersTabViewModelFactory.Create(symbolContext),
                symbolPriceAlertsTabViewModelFactory.Create(symbolContext),
                symbolHistoryTabViewModelFactory.Create(symbolContext)
            };

            // Registration runs after the whole array is built, so the registry receives all five
            // tabs in one call.
            _activeTabViewModelRegistry.RegisterAll(Tabs);
        }

        [SuppressMessage("TH.CodeAnalysis", "TH00002:'ITabViewModel[]' should be disposed.", Justification = "This object must be disposed just before the view model is disposed.")]
        public ITabViewModel[] Tabs { get; }

        public void Dispose()
        {
            _activeTabViewModelRegistry.UnregisterAndDisposeAll(Tabs);
        }
    }
}
