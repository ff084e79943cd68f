/*
 * Holds the settable current watchlist, with events for switching, sort order and symbol changes;
 * it also listens for symbol changes and reports ready status.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Watchlist;

namespace Mobile.Domain.Watchlist
{
    public interface ICurrentWatchlistRepository : ISymbolsChangedEventListener, IReadyStatusProvider
    {
        IWatchlistModel Current { get; set; }

        event Action CurrentChanged;

        event Action SortOrderChanged;

        event Action SymbolsChanged;
    }
}
