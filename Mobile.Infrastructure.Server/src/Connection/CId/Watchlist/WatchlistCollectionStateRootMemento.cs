/*
 * Root memento holding the persisted flag for Popular Markets watchlist removal.
 */
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    public class WatchlistCollectionStateRootMemento : IRootMemento
    {
        public bool HasPopularMarketWatchlistBeenRemoved { get; set; }
    }
}
