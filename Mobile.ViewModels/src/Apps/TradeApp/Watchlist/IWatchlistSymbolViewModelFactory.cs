/*
 * Factory that creates a base watchlist row from a watchlist symbol wrapper.
 */
using Mobile.Domain.Watchlist;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public interface IWatchlistSymbolViewModelFactory
    {
        IWatchlistSymbolViewModelBase Create(IWatchlistSymbolWrapper wrapper);
    }
}
