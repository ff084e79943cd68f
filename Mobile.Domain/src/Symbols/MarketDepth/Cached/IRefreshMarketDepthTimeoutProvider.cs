/*
 * Supplies the time span allowed for a market depth refresh.
 */
using Core.Container.Attributes;
using JetBrains.Annotations;
using System;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    public interface IRefreshMarketDepthTimeoutProvider
    {
        TimeSpan Timeout { get; }
    }
}
