/*
 * Holds a watchlist symbol item and raises SymbolItemChanged; the wrapper is disposable.
 */
using System;

namespace Mobile.Domain.Watchlist
{
    public interface IWatchlistSymbolWrapper : IDisposable
    {
        IWatchlistSymbolItem WatchlistSymbolItem { get; }
        event Action SymbolItemChanged;
    }
}
