/*
 * Registers FileStorage as one shared instance behind IFileStorage, in a module kept apart from
 * the mapper registrations.
 */
using Core.Container.Build;
using Core.Container.Modules;

namespace Mobile.Infrastructure.Persistence
{
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<FileStorage, IFileStorage>();
        }
    }
}
