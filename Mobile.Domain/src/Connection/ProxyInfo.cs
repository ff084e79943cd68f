/*
 * Data model for proxy lists. A configuration carries its generation time, the client IP and its
 * proxies. Each proxy carries its address, host name, user latency and the environments it serves,
 * plus a settable IP, connection report and error count that can change after construction. A
 * connection report maps server node names to per-plant entries, each with its environment, online
 * flag and market data latency.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Connection
{
    public interface IProxyInfo
    {
        /// <summary>
        /// Settable, unlike most members, so the address can be replaced after the proxy has been
        /// built.
        /// </summary>
        string IPAddress { get; set; }
        TimeSpan? UserToProxyLatency { get; }
        string FriendlyName { get; }
        string HostName { get; }
        bool UseIPAddress { get; }
        ProxyEnvironment[] ProxyEnvironments { get; }
        /// <summary>
        /// Null until assigned; the constructor never sets it.
        /// </summary>
        IProxyConnectionsCollection ConnectionsCollection { get; set; }
        /// <summary>
        /// Plain counter with no bounds; it starts at zero, and the class itself never changes it.
        /// </summary>
        int ErrorsCount { get; set; }
    }

    /// <summary>
    /// A proxy server the app can connect through, with the environments (demo, live) it serves.
    /// </summary>
    public class ProxyInfo : IProxyInfo
    {
        public ProxyInfo(string ipAddress, TimeSpan? userToProxyLatency, string friendlyName, string hostName, bool useIPAddress, ProxyEnvironment[] proxyEnvironments)
        {
            IPAddress = ipAddress;
            UserToProxyLatency = userToProxyLatency;
            FriendlyName = friendlyName;
            HostName = hostName;
            UseIPAddress = useIPAddress;
            // A null array becomes empty, so ProxyEnvironments is never null after construction
            // and can be enumerated without a check.
            ProxyEnvironments = proxyEnvironments ?? Array.Empty<ProxyEnvironment>();
        }

        public string IPAddress { get; set; }
        public TimeSpan? UserToProxyLatency { get; }
        public string FriendlyName { get; }
        public string HostName { get; }
        public bool UseIPAddress { get; }
        public ProxyEnvironment[] ProxyEnvironments { get; }
        public IProxyConnectionsCollection ConnectionsCollection { get; set; }
        public int ErrorsCount { get; set; }

        public override string ToString()
        {
            // Display text falls back from the friendly name to the host name, then to the IP.
            // With only a host name set, the host name is printed; with all three null, an empty
            // string is returned.
            return FriendlyName ?? HostName ?? IPAddress ?? string.Empty;
        }
    }

    /// <summary>
    /// Pairs an environment type with its name, both stored exactly as given.
    /// </summary>
    public class ProxyEnvironment
    {
        public ProxyEnvironment(string environmentType, string environmentName)
        {
            EnvironmentType = environmentType;
            EnvironmentName = environmentName;
        }

        public string EnvironmentType { get; }
        public string EnvironmentName { get; }
    }

    /// <summary>
    /// A proxy list with the time it was generated and the client IP it reports.
    /// </summary>
    public interface IProxyConfiguration
    {
        DateTime GenerationTime { get; }
        string ClientIp { get; }
        IProxyInfo[] ProxyInfos { get; }
    }

    public class ProxyConfiguration : IProxyConfiguration
    {
        public ProxyConfiguration(DateTime generationTime, string clientIp, IProxyInfo[] proxyInfos)
        {
            GenerationTime = generationTime;
            ClientIp = clientIp;
            // Stored as given, with no null fallback, unlike ProxyEnvironments.
            ProxyInfos = proxyInfos;
        }

        public DateTime GenerationTime { get; }
        public string ClientIp { get; }
        public IProxyInfo[] ProxyInfos { get; }
    }

    /// <summary>
    /// What a proxy reported about its connections, by server node name.
    /// </summary>
    public interface IProxyConnectionsCollection
    {
        IReadOnlyDictionary<string, IProxyConnectionsInfo> Connections { get; }
    }

    public class ProxyConnectionsCollection : IProxyConnectionsCollection
    {
        public ProxyConnectionsCollection(IReadOnlyDictionary<string, IProxyConnectionsInfo> connections)
        {
            Connections = connections;
        }

        public IReadOnlyDictionary<string, IProxyConnectionsInfo> Connections { get; }
    }

    /// <summary>
    /// The plants reported under one node entry of a connections collection.
    /// </summary>
    public interface IProxyConnectionsInfo
    {
        IPlantConnectionInfo[] Plants { get; }
    }

    public class ProxyConnectionsInfo : IProxyConnectionsInfo
    {
        public ProxyConnectionsInfo(IPlantConnectionInfo[] plants)
        {
            Plants = plants;
        }

        public IPlantConnectionInfo[] Plants { get; }
    }

    /// <summary>
    /// One plant's environment, online flag and market data latency, as the proxy reported them;
    /// the latency is nullable.
    /// </summary>
    public interface IPlantConnectionInfo
    {
        string Environment { get; }
        bool IsOnline { get; }
        string Plant { get; }
        TimeSpan? MarketDataLatency { get; }
    }

    public class PlantConnectionInfo : IPlantConnectionInfo
    {
        public PlantConnectionInfo(string environment, bool isOnline, string plant, TimeSpan? marketDataLatency)
        {
            Environment = environment;
            IsOnline = isOnline;
            Plant = plant;
            MarketDataLatency = marketDataLatency;
        }

        public string Environment { get; }
        public bool IsOnline { get; }
        public string Plant { get; }
        public TimeSpan? MarketDataLatency { get; }
    }
}
