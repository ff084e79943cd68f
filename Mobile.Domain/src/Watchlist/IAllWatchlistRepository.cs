/*
 * Exposes all watchlists as items that raise a Reset event.
 */
using Mobile.Domain.CId.Watchlist;

namespace Mobile.Domain.Watchlist
{
    public interface IAllWatchlistRepository
    {
        IResettableRepositoryItems<IWatchlistModel> Items { get; }
    }
}
