using System;
using Core.Container.Attributes;
using JetBrains.Annotations;

namespace Mobile.Domain.Symbols.MarketDepth.Cached
{
    [UsedImplicitly, Export(InstanceKind.Singleton, As = typeof(IRefreshMarketDepthTimeoutProvider))]
    public class RefreshMarketDepthTimeoutProvider : IRefreshMarketDepthTimeoutProvider
    {
        /// <summary>
        /// Longest wait for one symbol's refresh. After it the promise fails and the loop moves on.
        /// </summary>
        public TimeSpan Timeout => Constants.RefreshMarketDepthTimeout;
    }
}
