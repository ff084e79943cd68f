using Core.Container.Build;
using Core.Container.Modules;

namespace Mobile.Views
{
    /// <summary>
    /// Mobile.Views services come in through their Export attributes (or the compile-time
    /// registrations); nothing here is registered by hand.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
        }
    }
}
