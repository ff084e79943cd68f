/*
 * Selects which side of market depth is meant: ask or bid.
 */
using System;

namespace Mobile.Domain.Symbols.MarketDepth
{
    public enum MarketDepthQuoteType
    {
        Ask,
        Bid,
    }
}
