/*
 * Creates watchlist symbol items either from a cached memento or from a server symbol; both inputs
 * and results are annotated as not null.
 */
using JetBrains.Annotations;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Watchlist
{
    public interface IWatchlistSymbolItemFactory
    {
        [JetBrains.Annotations.NotNull]
        IWatchlistSymbolItem CreateCachedSymbol([JetBrains.Annotations.NotNull] WatchlistSymbolMemento memento);
        [JetBrains.Annotations.NotNull]
        IWatchlistSymbolItem CreateServerSymbol([JetBrains.Annotations.NotNull] ISymbol symbolModel);
    }
}
