/*
 * Maps ProxyListMemento, whose only mapped member is its Proxies collection, under the name
 * "Proxies".
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Connection.BestProxy
{
    public class ProxyListMementoMap : ClassMap<ProxyListMemento>
    {
        public ProxyListMementoMap()
        {
            // The getter reads Proxies from the memento, and the setter assigns it back.
            MapAsCollection("Proxies", memento => memento.Proxies, (memento, proxies) => memento.Proxies = proxies);
        }
    }
}
