/*
 * Declares how ServerProxyInfoMemento maps to storage keys: five plain values, the
 * ProxyEnvironments collection and the nested ConnectionsCollectionMemento reference. Each mapping
 * pairs a key with a getter used when storing and a setter used when restoring.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence.Mappings
{
    internal class ServerProxyInfoMementoMap : ClassMap<ServerProxyInfoMemento>
    {
        public ServerProxyInfoMementoMap()
        {
            // The keys Server and Latency differ from the property names ServerIpAddress and
            // UserToProxyLatency. The key strings, not the property names, are what the map pairs
            // with stored values, so renaming a key changes which stored field is read.
            Map(
                "Server", 
                x => x.ServerIpAddress,
                (t, value) => t.ServerIpAddress = value);
            Map(
                "Latency", 
                x => x.UserToProxyLatency, 
                (t, value) => t.UserToProxyLatency = value);
            Map(
                "FriendlyName",
                x => x.FriendlyName,
                (t, value) => t.FriendlyName = value);
            Map(
                "HostName",
                x => x.HostName,
                (t, value) => t.HostName = value);
            Map(
                "UseIPAddress",
                x => x.UseIPAddress,
                (t, value) => t.UseIPAddress = value);

            MapAsCollection(
                "ProxyEnvironments", 
                x => x.ProxyEnvironments,
                (t, value) => t.ProxyEnvironments = value);

            MapAsReference(
                "ConnectionsCollectionMemento",
                memento => memento.ConnectionsCollectionMemento,
                (memento, collectionMemento) => memento.ConnectionsCollectionMemento = collectionMemento);
        }
    }
}
