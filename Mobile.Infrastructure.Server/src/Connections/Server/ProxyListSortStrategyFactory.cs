using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.Server
{
    /// <summary>
    /// Proxies are tried best first: the fewest failed attempts, then the lowest measured latency
    /// to the user (unmeasured ones last).
    /// </summary>
    [Export(typeof(IProxyListSortStrategyFactory))]
    public sealed class ProxyListSortStrategyFactory : IProxyListSortStrategyFactory
    {
        public IProxyListSortStrategy CreateCidConnectionProxySortStrategy()
        {
            return new ProxyListSortStrategy();
        }

        public IProxyListSortStrategy CreateServerConnectionProxySortStrategy(string plantId, string environment)
        {
            // The plant and environment are already applied by the trading proxy filter, so the
            // order is the same as for CId.
            return new ProxyListSortStrategy();
        }

        private sealed class ProxyListSortStrategy : IProxyListSortStrategy
        {
            public IEnumerable<IProxyInfo> Sort(IReadOnlyCollection<IProxyInfo> proxyInfos)
            {
                return proxyInfos
                    .OrderBy(proxy => proxy.ErrorsCount)
                    .ThenBy(proxy => proxy.UserToProxyLatency ?? TimeSpan.MaxValue);
            }
        }
    }
}
