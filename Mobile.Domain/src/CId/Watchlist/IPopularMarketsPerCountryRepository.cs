/*
 * Supplies popular symbol names, with a ready status and disposal for the owner to call.
 */
using Mobile.Domain.Application.Ready;
using System;

namespace Mobile.Domain.CId.Watchlist
{
    public interface IPopularMarketsPerCountryRepository : IReadyStatusProvider, IDisposable
    {
        System.Collections.Generic.IEnumerable<string> GetSymbolNames();
    }
}
