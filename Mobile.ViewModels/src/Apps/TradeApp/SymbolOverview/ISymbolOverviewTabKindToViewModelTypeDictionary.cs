/*
 * Declares a factory that creates a map from symbol overview tabs to view model types.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public interface ISymbolOverviewTabKindToViewModelTypeDictionary
    {
        Dictionary<SymbolOverviewTabs, Type> Create();
    }
}
