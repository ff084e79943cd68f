/*
 * Relays a duplication notice: a call to RaiseDuplicated fires Duplicated for its subscribers, and
 * no state is kept.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.Domain.Watchlist
{
    [Export(typeof(IWatchlistDuplicatedNotificationService))]
    public class WatchlistDuplicatedNotificationService: IWatchlistDuplicatedNotificationService
    {
        public event Action Duplicated;

        public void RaiseDuplicated()
        {
            Duplicated.Raise();
        }
    }
}
