/*
 * Lets an assembly add its registrations to a container builder in one call.
 */
using Core.Container.Build;

namespace Core.Container.Modules
{
    public interface IAssemblyModule
    {
        void RegisterServices(IContainerBuilder builder);
    }
}
