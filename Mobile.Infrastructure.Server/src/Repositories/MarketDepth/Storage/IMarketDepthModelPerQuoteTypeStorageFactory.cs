/*
 * Creates a per-side depth model storage whose models order their prices with the given comparer.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IMarketDepthModelPerQuoteTypeStorageFactory
    {
        IMarketDepthModelPerQuoteTypeStorage Create(IComparer<decimal> pricesComparer);
    }
}
