/*
 * Toolbar item contract with a Kind and a Title that is also disposable, so whoever creates an
 * instance must release it.
 */
using System;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems
{
    public interface IHistoryFilterToolbarItemViewModel : IToolbarItemViewModel, IDisposable
    {
        TabToolbarItemKind Kind { get; }
        string Title { get; }
    }
}
