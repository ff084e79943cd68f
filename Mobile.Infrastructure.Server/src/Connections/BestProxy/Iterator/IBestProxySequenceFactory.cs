/*
 * Builds a proxy sequence from the given current proxies.
 */
using System.Collections.Generic;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Iterator
{
    public interface IBestProxySequenceFactory
    {
        IEnumerable<IProxyInfo> Create(IReadOnlyCollection<IProxyInfo> getCurrentProxies);
    }
}
