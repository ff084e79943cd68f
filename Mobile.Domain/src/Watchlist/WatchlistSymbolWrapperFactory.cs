/*
 * Holds one watchlist symbol's display item, starting from the cached snapshot and switching once
 * to a live server item when the loaded-symbol storage is ready and holds that symbol. The switch
 * is one-way and disposes the cached item; disposing the wrapper unsubscribes from the storage and
 * disposes whichever item is current.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Repositories;

namespace Mobile.Domain.Watchlist
{
    /// <summary>
    /// Wraps a watchlist symbol: the cached item first, replaced by the server item (raising SymbolItemChanged)
    /// once the symbol is loaded.
    /// </summary>
    public class WatchlistSymbolWrapperFactory : IWatchlistSymbolWrapperFactory
    {
        private readonly IWatchlistSymbolItemFactory _watchlistSymbolItemFactory;
        private readonly ILoadedSymbolStorage _loadedSymbolStorage;

        public WatchlistSymbolWrapperFactory(IWatchlistSymbolItemFactory watchlistSymbolItemFactory, ILoadedSymbolStorage loadedSymbolStorage)
        {
            _watchlistSymbolItemFactory = watchlistSymbolItemFactory;
            _loadedSymbolStorage = loadedSymbolStorage;
        }

        public IWatchlistSymbolWrapper Create(WatchlistSymbolMemento memento)
        {
            return new WatchlistSymbolWrapper(memento, _watchlistSymbolItemFactory, _loadedSymbolStorage);
        }

        private sealed class WatchlistSymbolWrapper : IWatchlistSymbolWrapper
        {
            private readonly WatchlistSymbolMemento _memento;
            private readonly IWatchlistSymbolItemFactory _itemFactory;
            private readonly ILoadedSymbolStorage _loadedSymbolStorage;
            /// <summary>
            /// Set when the switch happens and never cleared, so every later ready change returns
            /// at once.
            /// </summary>
            private bool _isServerItem;

            public WatchlistSymbolWrapper(WatchlistSymbolMemento memento, IWatchlistSymbolItemFactory itemFactory, ILoadedSymbolStorage loadedSymbolStorage)
            {
                _memento = memento;
                _itemFactory = itemFactory;
                _loadedSymbolStorage = loadedSymbolStorage;
                WatchlistSymbolItem = _itemFactory.CreateCachedSymbol(memento);
                // Subscribes before the first try, so storage that becomes ready later still
                // triggers the switch, while the immediate try covers storage that is ready
                // already.
                _loadedSymbolStorage.IsReadyChanged += TrySwitchToServerItem;
                TrySwitchToServerItem();
            }

            public IWatchlistSymbolItem WatchlistSymbolItem { get; private set; }

            public event Action SymbolItemChanged;

            private void TrySwitchToServerItem()
            {
                if (_isServerItem || !_loadedSymbolStorage.IsReady)
                    return;
                var symbol = _loadedSymbolStorage.TryGetLoadedSymbolByName(_memento.SymbolName);
                // A ready storage without this symbol leaves the cached item in place; the handler
                // stays subscribed, so the next ready change tries again.
                if (symbol == null)
                    return;

                _isServerItem = true;
                // The new item is assigned before the old one is disposed and before the event is
                // raised, so listeners reading WatchlistSymbolItem get the server item.
                var cachedItem = WatchlistSymbolItem;
                WatchlistSymbolItem = _itemFactory.CreateServerSymbol(symbol);
                (cachedItem as IDisposable)?.Dispose();
                SymbolItemChanged.Raise();
            }

            public void Dispose()
            {
                _loadedSymbolStorage.IsReadyChanged -= TrySwitchToServerItem;
                (WatchlistSymbolItem as IDisposable)?.Dispose();
            }
        }
    }
}
