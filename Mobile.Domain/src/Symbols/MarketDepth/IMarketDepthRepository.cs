/*
 * Returns the market depth model for one side of a symbol, either ask or bid.
 */
using Mobile.Domain.Application.Ready;
using System;

namespace Mobile.Domain.Symbols.MarketDepth
{
    public interface IMarketDepthRepository : IReadyStatusProvider
    {
        IMarketDepthModel GetMarketDepthForSymbol(ISymbol symbol, MarketDepthQuoteType marketDepthQuoteType);
    }
}
