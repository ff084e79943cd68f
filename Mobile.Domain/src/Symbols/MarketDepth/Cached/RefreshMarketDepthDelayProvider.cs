/*
 * Supplies the loop's fixed delays: 5 seconds between refresh cycles and 5 seconds before retrying
 * a step while the connection is not normal.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using JetBrains.Annotations;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    [UsedImplicitly, Export(InstanceKind.Singleton, As = typeof(IRefreshMarketDepthDelayProvider))]
    public class RefreshMarketDepthDelayProvider : IRefreshMarketDepthDelayProvider
    {
        public TimeSpan RestartDelay => 5.Seconds();

        public TimeSpan SlowConnectionWaitDelay => 5.Seconds();
    }
}
