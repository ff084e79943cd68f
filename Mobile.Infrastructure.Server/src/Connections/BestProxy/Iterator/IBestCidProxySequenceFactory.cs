/*
 * Contract for ordering a collection of proxy infos into the sequence of CId proxies to try.
 */
using System.Collections.Generic;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.BestProxy.Iterator
{
    public interface IBestCidProxySequenceFactory
    {
        IEnumerable<IProxyInfo> Create(IReadOnlyCollection<IProxyInfo> proxyInfos);
    }
}
