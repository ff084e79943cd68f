/*
 * Cleans a list of watchlist orders given the key of the valid order, and reports readiness.
 */
using System.Collections.Generic;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Watchlist;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    public interface ICloudWatchlistOrderCleaner : IReadyStatusProvider
    {
        void Clean(IList<CIdCloudWatchlistOrder> watchlistOrderList, string validOrderKey);
    }
}
