/*
 * Fetches the symbols of every watchlist asynchronously and cancellably and raises Changed; the
 * repository is disposable.
 */
using System;
using Mobile.Domain.Symbols;
using System.Threading.Tasks;
using System.Collections.Generic;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Watchlist
{
    public interface IAllWatchlistSymbolRepository : IDisposable
    {
        Task<IReadOnlyCollection<ISymbol>> TryGetSymbolsAsync(IPublicCancellationToken cancellationToken);
        event Action Changed;
    }
}
