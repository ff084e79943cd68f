/*
 * Holds a settable flag for whether the popular market watchlist was removed.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    public interface IWatchlistCollectionStateProvider
    {
        bool HasPopularMarketWatchlistBeenRemoved { get; set; }
    }
}
