/*
 * Declares no members, so any class can implement it as is.
 */
using System;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    public interface IMarketDepthCachedModel
    {
    }
}
