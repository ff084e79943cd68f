/*
 * Exposes the flag that records whether the Popular Markets watchlist was removed. The flag lives
 * in a root memento and is written through to the persistence service on every assignment.
 */
using Core.Container.Attributes;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    /// <summary>
    /// Every change is saved at once.
    /// </summary>
    [Export(typeof(IWatchlistCollectionStateProvider))]
    public class WatchlistCollectionStateProvider : IWatchlistCollectionStateProvider
    {
        private readonly WatchlistCollectionStateRootMemento _memento;
        private readonly IPersistenceService _persistenceService;

        public WatchlistCollectionStateProvider(WatchlistCollectionStateRootMemento memento, IPersistenceService persistenceService)
        {
            _memento = memento;
            _persistenceService = persistenceService;
        }

        public bool HasPopularMarketWatchlistBeenRemoved
        {
            get => _memento.HasPopularMarketWatchlistBeenRemoved;
            set
            {
                _memento.HasPopularMarketWatchlistBeenRemoved = value;
                // The save starts on every set, even when the value is unchanged. The returned
                // task is not awaited, so the setter returns before the memento is stored.
                _persistenceService.SaveMementoByTypeAsync(typeof(WatchlistCollectionStateRootMemento));
            }
        }
    }
}
