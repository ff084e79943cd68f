/*
 * Cached watchlist symbol mementos: enumerate them, clear them, or get the memento for a symbol
 * model.
 */
using JetBrains.Annotations;
using Mobile.Domain.Symbols;
using System.Collections.Generic;

namespace Mobile.Domain.Watchlist
{
    public interface IWatchlistSymbolsCacheRepository
    {
        IEnumerable<WatchlistSymbolMemento> Items { get; }
        void Clear();

        WatchlistSymbolMemento GetMemento(ISymbol model);
    }
}
