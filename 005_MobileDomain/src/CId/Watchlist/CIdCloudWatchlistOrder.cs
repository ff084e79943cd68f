using System;

namespace Mobile.Domain.CId.Watchlist
{
    public class CIdCloudWatchlistOrder
    {
    }
}
