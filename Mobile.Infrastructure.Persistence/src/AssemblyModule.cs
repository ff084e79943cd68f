/*
 * Registers the class mapper and the mapper registry as single shared instances, each resolved
 * through its interface when the container builds.
 */
using Core.Container;
using Core.Container.Build;
using Core.Container.Modules;
using Core.Mapper;
using Core.Mapper.Mappers;

namespace Mobile.Infrastructure.Persistence
{
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<ClassMapper, IClassMapper>();
            builder.RegisterSingleInstance<MapperRegistry, IMapperRegistry>();
        }
    }
}
