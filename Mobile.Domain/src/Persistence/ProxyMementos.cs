/*
 * Mutable data classes forming a tree for stored proxy details. A server entry holds its
 * environments and a connections collection; that collection lists connections per server node,
 * and each node lists per-plant status and market-data latency.
 */
using System;

namespace Mobile.Domain.Persistence
{
    /// <summary>
    /// Saved form of a proxy server entry.
    /// </summary>
    public class ServerProxyInfoMemento
    {
        public string ServerIpAddress { get; set; }
        public TimeSpan? UserToProxyLatency { get; set; }
        public string FriendlyName { get; set; }
        public string HostName { get; set; }
        public bool UseIPAddress { get; set; }
        /// <summary>
        /// Array properties start empty and the collection starts as a new object, so a freshly
        /// created memento can be walked without null checks. A setter can still store null.
        /// </summary>
        public ProxyEnvironmentMemento[] ProxyEnvironments { get; set; } = Array.Empty<ProxyEnvironmentMemento>();
        public ProxyConnectionsCollectionMemento ConnectionsCollectionMemento { get; set; } = new ProxyConnectionsCollectionMemento();
    }

    public class ProxyEnvironmentMemento
    {
        public string EnvironmentType { get; set; }
        public string EnvironmentName { get; set; }
    }

    public class ProxyConnectionsCollectionMemento
    {
        public ProxyConnectionsInfoMemento[] ProxyConnections { get; set; } = Array.Empty<ProxyConnectionsInfoMemento>();
    }

    public class ProxyConnectionsInfoMemento
    {
        public string ServerNodeName { get; set; }
        public PlantConnectionInfoMemento[] Plants { get; set; } = Array.Empty<PlantConnectionInfoMemento>();
    }

    public class PlantConnectionInfoMemento
    {
        public string Environment { get; set; }
        public bool IsOnline { get; set; }
        public string Plant { get; set; }
        public TimeSpan? MarketDataLatency { get; set; }
    }
}
