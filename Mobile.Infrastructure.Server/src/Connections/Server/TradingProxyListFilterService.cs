/*
 * Narrows a list of proxies, lazily through LINQ, to those serving a given environment or carrying
 * a given trading server plant. Both filters compare names ordinally and ignore case, so "Demo"
 * matches "demo".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections.Server
{
    [Export(typeof(ITradingProxyListFilterService))]
    public sealed class TradingProxyListFilterService : ITradingProxyListFilterService
    {
        /// <summary>
        /// The key under which a proxy lists its trading server plants.
        /// </summary>
        private const string TradingServerConnectionsKey = "cs";

        public IEnumerable<IProxyInfo> FilterByEnvironment(IEnumerable<IProxyInfo> proxyInfos, string environment)
        {
            // A proxy is kept when any one of its environments matches.
            return proxyInfos.Where(proxyInfo => proxyInfo.ProxyEnvironments.Any(
                proxyEnvironment => string.Equals(proxyEnvironment.EnvironmentName, environment, StringComparison.OrdinalIgnoreCase)));
        }

        public IEnumerable<IProxyInfo> FilterByPlant(IEnumerable<IProxyInfo> proxyInfos, string plant)
        {
            return proxyInfos.Where(proxyInfo =>
            {
                // A proxy whose connections collection is null, or which has no entry under this
                // key, yields null here and is left out rather than failing.
                var connectionsInfo = proxyInfo.ConnectionsCollection?.Connections.GetValueOrDefault(TradingServerConnectionsKey);
                return connectionsInfo != null && connectionsInfo.Plants.Any(
                    plantInfo => string.Equals(plantInfo.Plant, plant, StringComparison.OrdinalIgnoreCase));
            });
        }
    }
}
