/*
 * Maps a ProxyConnectionsInfoMemento for persistence: ServerNodeName is stored as a single value
 * and Plants as a collection, each under its own key.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence.Mappings
{
    internal class ProxyConnectionsInfoMementoMap : ClassMap<ProxyConnectionsInfoMemento>
    {
        public ProxyConnectionsInfoMementoMap()
        {
            Map("ServerNodeName", x => x.ServerNodeName, (t, value) => t.ServerNodeName = value);
            MapAsCollection("Plants", x => x.Plants, (t, value) => t.Plants = value);
        }
    }
}
