/*
 * Holds the current watchlist order: Setup initialises it from order and watchlist lists for a
 * broker name and returns a promise, Updated signals changes, and it can fill model sort orders or
 * compare itself with another order.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    public interface ICloudWatchlistOrderProvider
    {
        CIdCloudWatchlistOrder WatchlistOrder { get; }
        IPromise<PromiseResult> Setup(IList<CIdCloudWatchlistOrder> watchlistOrderList, IList<CIdCloudWatchlist> watchlists, string immutableSimplifiedBrokerName);
        event Action Updated;
        void FillWatchListsSortOrder(IDictionary<string, DynamicWatchlistModel> watchlistModels);
        bool AreEqualTo(CIdCloudWatchlistOrder cIdCloudWatchlistOrder);
    }
}
