/*
 * Exposes one popular-markets watchlist model, with an extended ready status.
 */
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.CId.Watchlist
{
    public interface IPopularMarketsWatchlistRepository : IReadyStatusProviderExtended
    {
        IWatchlistModel WatchlistModel { get; }
    }
}
