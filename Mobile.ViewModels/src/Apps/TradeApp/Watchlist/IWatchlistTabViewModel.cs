/*
 * Watchlist tab contract combining the tab, action button owner and tutorial roles, exposing the
 * symbol list, the header and a flag for showing the header and footer.
 */
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Tutorial;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IWatchlistTabViewModel : ITabViewModel, IDisposable, IActionButtonOwner, IViewModelWithTutorial
    {
        IWatchlistSymbolListViewModel WatchlistSymbolList { get; }
        IWatchlistHeaderViewModel HeaderViewModel { get; }

        bool ShowHeaderAndFooter { get; }
    }
}
