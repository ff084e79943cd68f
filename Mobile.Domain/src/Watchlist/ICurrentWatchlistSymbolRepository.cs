/*
 * Exposes the current watchlist's symbol wrappers, with loading status and an event for order
 * changes.
 */
using System;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Watchlist
{
    public interface ICurrentWatchlistSymbolRepository : ILoadingStatusProvider
    {
        event Action SymbolsOrderChanged;

        IRepositoryItemsCollection<IWatchlistSymbolWrapper> Items { get; }
    }
}
