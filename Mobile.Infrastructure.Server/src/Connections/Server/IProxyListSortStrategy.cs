/*
 * Orders a read-only collection of proxy infos and returns them as an enumerable sequence.
 */
namespace Mobile.Infrastructure.Server.Connections.Server
{
    using Domain.Connection;
    using System.Collections.Generic;

    public interface IProxyListSortStrategy
    {
        IEnumerable<IProxyInfo> Sort(IReadOnlyCollection<IProxyInfo> proxyInfos);
    }
}
