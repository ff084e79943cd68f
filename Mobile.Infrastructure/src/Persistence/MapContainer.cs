/*
 * Configures the application mapper by registering six map modules in the constructor, extending
 * the Core.Mapper MapContainer base so that one container holds all of them.
 */
using Core.Mapper.Configuration;
using Mobile.Domain;
using Mobile.Infrastructure.Server.PersistingMechanism;
using Mobile.ViewModels.Persistence;

namespace Mobile.Infrastructure.Persistence
{
    public class MapContainer : Core.Mapper.Configuration.MapContainer
    {
        public MapContainer()
        {
            RegisterModule<MobileInfrastructureMapModule>();
            RegisterModule<MobileViewModelsMapModule>();
            RegisterModule<MobileDomainMapModule>();
            RegisterModule<CommonMapModule>();
            RegisterModule<ServerMementoMapModule>();
            RegisterModule<MementoMapModule>();
        }
    }
}
