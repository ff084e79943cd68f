/*
 * Raises and announces the Duplicated event for watchlists.
 */
using System;

namespace Mobile.Domain.Watchlist
{
    public interface IWatchlistDuplicatedNotificationService
    {
        event Action Duplicated;
        void RaiseDuplicated();
    }
}
