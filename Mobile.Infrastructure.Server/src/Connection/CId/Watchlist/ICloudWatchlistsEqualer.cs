/*
 * Tells whether local dynamic watchlist models match a set of cloud watchlists.
 */
using System.Collections.Generic;
using Mobile.Domain.CId.Watchlist;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    public interface ICloudWatchlistsEqualer
    {
        bool AreEqualTo(IEnumerable<IDynamicWatchlistModel> source, IEnumerable<CIdCloudWatchlist> target);
    }
}
