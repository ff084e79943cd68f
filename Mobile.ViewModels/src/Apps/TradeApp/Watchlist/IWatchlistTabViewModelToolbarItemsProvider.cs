/*
 * Marker interface that lets the watchlist tab resolve its own toolbar items provider.
 */
using Mobile.ViewModels.Apps.TradeApp.Watchlist;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IWatchlistTabViewModelToolbarItemsProvider : ITabViewModelToolbarItemsProvider
    {
    }
}
