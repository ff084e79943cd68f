/*
 * Builds a map module that pairs each persisted memento type with the map that describes it. Each
 * registration passes a factory lambda rather than a map instance, so a map object is only created
 * when that lambda runs, not when the module is constructed.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;
using Mobile.Infrastructure.Persistence.Mappings;

namespace Mobile.Infrastructure.Persistence
{
    public class CommonMapModule : MapModule
    {
        public CommonMapModule()
        {
            Register<ServerProxyInfoMemento>(() => new ServerProxyInfoMementoMap());
            Register<ProxyEnvironmentMemento>(() => new ProxyEnvironmentMementoMap());
            Register<ColorMemento>(() => new ColorMementoMap());
            Register<ProxyConnectionsCollectionMemento>(() => new ProxyConnectionsCollectionMementoMap());
            Register<ProxyConnectionsInfoMemento>(() => new ProxyConnectionsInfoMementoMap());
            Register<PlantConnectionInfoMemento>(() => new PlantConnectionInfoMementoMap());
            Register<InviteAppNameMemento>(() => new InviteAppNameMementoMap());
        }
    }
}
