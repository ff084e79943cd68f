/*
 * Builds a trading proxy sequence from current proxies for a plant id and environment.
 */
using System.Collections.Generic;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Iterator
{
    public interface IBestTradingProxySequenceFactory
    {
        IEnumerable<IProxyInfo> Create(IReadOnlyCollection<IProxyInfo> getCurrentProxies, string plantId, string environment);
    }
}
