/*
 * Supplies two delays for market depth refreshing: one for restarting and one for slow
 * connections.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using System;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    public interface IRefreshMarketDepthDelayProvider
    {
        TimeSpan RestartDelay { get; }
        TimeSpan SlowConnectionWaitDelay { get; }
    }
}
