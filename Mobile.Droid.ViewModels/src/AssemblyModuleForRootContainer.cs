/*
 * Root-container module whose RegisterServices adds no registrations at all.
 */
using Core.Container.Build;
using Core.Container.Modules;


namespace Mobile.Droid.ViewModels
{
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
        }
    }
}
