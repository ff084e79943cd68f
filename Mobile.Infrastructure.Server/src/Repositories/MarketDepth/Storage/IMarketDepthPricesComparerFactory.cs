/*
 * Supplies the price ordering to use for a given depth quote side.
 */
using System.Collections.Generic;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IMarketDepthPricesComparerFactory
    {
        IComparer<decimal> Create(MarketDepthQuoteType quoteType);
    }
}
