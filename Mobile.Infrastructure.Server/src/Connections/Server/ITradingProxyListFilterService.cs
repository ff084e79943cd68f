/*
 * Narrows a proxy list by environment or by plant; both filters take and return sequences, so
 * their results can be passed from one filter to the other.
 */
namespace Mobile.Infrastructure.Server.Connections.Server
{
    using Domain.Connection;
    using System.Collections.Generic;

    public interface ITradingProxyListFilterService
    {
        IEnumerable<IProxyInfo> FilterByEnvironment(IEnumerable<IProxyInfo> proxyInfos, string environment);

        IEnumerable<IProxyInfo> FilterByPlant(IEnumerable<IProxyInfo> proxyInfos, string plant);
    }
}
