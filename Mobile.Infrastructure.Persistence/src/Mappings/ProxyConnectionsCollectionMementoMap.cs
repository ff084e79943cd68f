/*
 * Registers how a ProxyConnectionsCollectionMemento is stored: its ProxyConnections property is
 * read and written as a collection under the key ProxyConnections.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Persistence.Mappings
{
    internal class ProxyConnectionsCollectionMementoMap : ClassMap<ProxyConnectionsCollectionMemento>
    {
        public ProxyConnectionsCollectionMementoMap()
        {
            MapAsCollection(
                "ProxyConnections",
                x => x.ProxyConnections,
                (t, value) => t.ProxyConnections = value);
        }
    }
}
