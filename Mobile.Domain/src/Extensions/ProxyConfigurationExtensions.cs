/*
 * Copies proxy configurations and converts proxy info to and from memento objects for persistence.
 * CreateCopy builds a new configuration with a new ProxyInfo for each entry.
 * CreateProxyInfoMemento and CreateServerProxyInfoFromMemento walk the same three-level tree in
 * opposite directions: a connections collection keyed by server node name, whose entries each hold
 * plant connection records. Each private ToMemento and FromMemento overload handles one level and
 * is picked by its argument type.
 */
namespace Mobile.Domain.Extensions
{
    using System.Collections.Generic;
    using System.Linq;

    using Connection;
    using Persistence;

    using Core.Tools.Extensions;

    public static class ProxyConfigurationExtensions
    {
        private static IProxyInfo CreateCopy(this IProxyInfo proxyInfo)
        {
            // The connections dictionary is rebuilt, so the copy can change its key set on its
            // own, but the values are the same IProxyConnectionsInfo objects; a null collection
            // stays null.
            var connectionsCollection = proxyInfo.ConnectionsCollection != null
                ? new ProxyConnectionsCollection(
                    proxyInfo.ConnectionsCollection.Connections.ToDictionary(k => k.Key, k => k.Value))
                : null;

            // ErrorsCount is carried into the copy, but CreateProxyInfoMemento writes no error
            // count, so the count does not survive a memento round trip.
            return new ProxyInfo(
                   proxyInfo.IPAddress,
                   proxyInfo.UserToProxyLatency,
                   proxyInfo.FriendlyName,
                   proxyInfo.HostName,
                   proxyInfo.UseIPAddress,
                   proxyInfo.ProxyEnvironments)
                   {
                       ConnectionsCollection = connectionsCollection,
                       ErrorsCount = proxyInfo.ErrorsCount
                   };
        }

        /// <summary>
        /// GenerationTime and ClientIp pass through unchanged; only the proxy list is rebuilt, in
        /// its original order, through the private per-proxy CreateCopy.
        /// </summary>
        public static IProxyConfiguration CreateCopy(this IProxyConfiguration proxyConfiguration)
        {
            IProxyInfo[] proxyInfos = proxyConfiguration.ProxyInfos.Select(p => p.CreateCopy())
                                            .ToArray();

            return new ProxyConfiguration(
                proxyConfiguration.GenerationTime,
                proxyConfiguration.ClientIp,
                proxyInfos);
        }

        /// <summary>
        /// A null EnvironmentType becomes an empty string; EnvironmentName is passed through
        /// NotNull instead.
        /// </summary>
        private static ProxyEnvironment CreateEnvironmentFromMemento(ProxyEnvironmentMemento memento)
        {
            return new ProxyEnvironment(
                memento.EnvironmentType ?? string.Empty,
                memento.EnvironmentName.NotNull());
        }

        /// <summary>
        /// Maps IPAddress to ServerIpAddress and converts environments and connections through the
        /// private helpers; ProxyEnvironments must be non-null because Select is called on it.
        /// </summary>
        public static ServerProxyInfoMemento CreateProxyInfoMemento(this IProxyInfo proxyInfo)
        {
            var memento = new ServerProxyInfoMemento
                          {
                              UserToProxyLatency 
                                  = proxyInfo.UserToProxyLatency,
                              FriendlyName
                                  = proxyInfo.FriendlyName,
                              HostName       
                                  = proxyInfo.HostName,
                              ServerIpAddress
                                  = proxyInfo.IPAddress,
                              ProxyEnvironments 
                                  = proxyInfo.ProxyEnvironments.Select(CreateEnvironmentMemento)
                                             .ToArray(),
                              ConnectionsCollectionMemento 
                                  = ToMemento(proxyInfo.ConnectionsCollection),
                              UseIPAddress
                                  = proxyInfo.UseIPAddress
                          };

            return memento;
        }

        private static ProxyConnectionsCollectionMemento ToMemento(IProxyConnectionsCollection proxyInfoConnectionsCollection)
        {
            // A missing collection is written as a new empty memento object, not null, so every
            // memento built here has a connections memento.
            if (proxyInfoConnectionsCollection == null)
            {
                return new ProxyConnectionsCollectionMemento();
            }
            var memento = new ProxyConnectionsCollectionMemento
                       {
                           ProxyConnections = proxyInfoConnectionsCollection.Connections
                                                                            .Select(ToMemento).ToArray()
                       };

            return memento;
        }

        /// <summary>
        /// Each dictionary entry becomes one memento: the key is stored as ServerNodeName and each
        /// plant of the value is converted in order.
        /// </summary>
        private static ProxyConnectionsInfoMemento ToMemento(KeyValuePair<string, IProxyConnectionsInfo> proxyInfoConnections)
        {
            var memento = new ProxyConnectionsInfoMemento
                       {
                           ServerNodeName = proxyInfoConnections.Key,
                           Plants = proxyInfoConnections.Value.Plants.Select(ToMemento).ToArray()
                       };

            return memento;
        }

        /// <summary>
        /// Copies the four plant fields one to one; the PlantConnectionInfoMemento overload of
        /// FromMemento reverses this with the same fields.
        /// </summary>
        private static PlantConnectionInfoMemento ToMemento(IPlantConnectionInfo plantConnectionInfo)
        {
            var memento = new PlantConnectionInfoMemento
                       {
                           Environment = plantConnectionInfo.Environment,
                           IsOnline = plantConnectionInfo.IsOnline,
                           Plant = plantConnectionInfo.Plant,
                           MarketDataLatency = plantConnectionInfo.MarketDataLatency
                       };

            return memento;
        }

        private static ProxyEnvironmentMemento CreateEnvironmentMemento(ProxyEnvironment proxyEnvironment)
        {
            return new ProxyEnvironmentMemento
                   {
                       EnvironmentName = proxyEnvironment.EnvironmentName,
                       EnvironmentType = proxyEnvironment.EnvironmentType
                   };
        }

        /// <summary>
        /// Reverses CreateProxyInfoMemento, except that ErrorsCount is left unset and environment
        /// values get the substitutions made in CreateEnvironmentFromMemento.
        /// </summary>
        public static IProxyInfo CreateServerProxyInfoFromMemento(this ServerProxyInfoMemento memento)
        {
           return new ProxyInfo(
                memento.ServerIpAddress,
                memento.UserToProxyLatency,
                memento.FriendlyName,
                memento.HostName,
                memento.UseIPAddress,
                memento.ProxyEnvironments.Select(CreateEnvironmentFromMemento).ToArray())
                {
                    ConnectionsCollection = FromMemento(memento.ConnectionsCollectionMemento)
                };
        }

        private static IProxyConnectionsCollection FromMemento(ProxyConnectionsCollectionMemento memento)
        {
            // Rebuilds the dictionary keyed by ServerNodeName; ToDictionary throws
            // ArgumentException if two entries share a name and ArgumentNullException if a name is
            // null.
            var proxyConnectionsInfo = memento.ProxyConnections
                                              .Select(
                                                  a => (a.ServerNodeName, FromMemento(a)));
            return new ProxyConnectionsCollection(
                    proxyConnectionsInfo.ToDictionary(tuple => tuple.Item1, tuple => tuple.Item2));
        }

        /// <summary>
        /// Plants are restored in their stored order into a new array.
        /// </summary>
        private static IProxyConnectionsInfo FromMemento(ProxyConnectionsInfoMemento memento)
        {
           return new ProxyConnectionsInfo(memento.Plants.Select(FromMemento).ToArray());
        }

        private static IPlantConnectionInfo FromMemento(PlantConnectionInfoMemento memento)
        {
            return new PlantConnectionInfo(memento.Environment, memento.IsOnline, memento.Plant, memento.MarketDataLatency);
        }
    }
}
