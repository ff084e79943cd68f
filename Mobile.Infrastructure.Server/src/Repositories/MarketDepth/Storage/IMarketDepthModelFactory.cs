/*
 * Creates an updateable depth model for a symbol, with its prices ordered by the given comparer.
 */
using System.Collections.Generic;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
    public interface IMarketDepthModelFactory
    {
        IUpdateableMarketDepthModel Create(ISymbol symbolModel, IComparer<decimal> pricesComparer);
    }
}
