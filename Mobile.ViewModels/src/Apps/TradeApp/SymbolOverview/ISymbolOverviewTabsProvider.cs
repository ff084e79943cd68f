/*
 * Declares a disposable holder of the symbol overview's tab view models.
 */
using System;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public interface ISymbolOverviewTabsProvider: IDisposable
    {
        ITabViewModel[] Tabs { get; }
    }
}
