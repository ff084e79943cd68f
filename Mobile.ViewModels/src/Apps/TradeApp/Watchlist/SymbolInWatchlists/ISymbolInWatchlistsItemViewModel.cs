/*
 * Checkbox item in a symbol-in-watchlists list, tied to one dynamic watchlist model.
 */
using Mobile.Domain.CId.Watchlist;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists
{
    public interface ISymbolInWatchlistsItemViewModel : ICheckBoxItemViewModel
    {
        IDynamicWatchlistModel WatchlistModel { get; }
    }
}
