/*
 * Produces cloud search items for a given immutable simplified broker name.
 */
using System.Collections.Generic;
using Mobile.Domain.CId.Watchlist;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    public interface ICloudWatchlistSearchFiltersProvider
    {
        IEnumerable<CIdCloudSearchItem> SearchByBrokerName(string immutableSimplifiedBrokerName);
    }
}
