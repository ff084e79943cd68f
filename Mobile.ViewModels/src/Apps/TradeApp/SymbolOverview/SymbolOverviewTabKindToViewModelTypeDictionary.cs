/*
 * Builds a new map from each of the five symbol overview tabs to the view-model interface type
 * that serves it. The quick-trade flag is read inside Create, not at construction, so if the flag
 * changes, maps built later reflect the new value.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.History;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab;
using Mobile.ViewModels.Services.QuickTrade;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    [Export(InstanceKind.Singleton, typeof(ISymbolOverviewTabKindToViewModelTypeDictionary))]
    public sealed class SymbolOverviewTabKindToViewModelTypeDictionary : ISymbolOverviewTabKindToViewModelTypeDictionary
    {
        private readonly IQuickTradeService _quickTradeService;

        public SymbolOverviewTabKindToViewModelTypeDictionary(IQuickTradeService quickTradeService)
        {
            _quickTradeService = quickTradeService;
        }

        /// <summary>
        /// Each call returns a new dictionary, so a caller can modify its copy without affecting
        /// anyone else. The Overview entry maps to ISymbolOverviewQuickTradeMainTabViewModel when
        /// quick trade is enabled and to the regular-trade main tab type otherwise.
        /// </summary>
        public Dictionary<SymbolOverviewTabs, Type> Create()
        {
            return new Dictionary<SymbolOverviewTabs, Type>
            {
                { SymbolOverviewTabs.Overview, _quickTradeService.IsQuickTradeEnabled
                        ? typeof(ISymbolOverviewQuickTradeMainTabViewModel)
                        : typeof(ISymbolOverviewRegularTradeMainTabViewModel) },
                { SymbolOverviewTabs.Positions, typeof(ISymbolPositionsTabViewModel) },
                { SymbolOverviewTabs.Orders, typeof(ISymbolOrdersTabViewModel) },
                { SymbolOverviewTabs.PriceAlerts, typeof(ISymbolPriceAlertsTabViewModel) },
                { SymbolOverviewTabs.History, typeof(ISymbolHistoryTabViewModel) },
            };
        }
    }
}
