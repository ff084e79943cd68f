using Core.Container.Build;
using Core.Container.Modules;

namespace Core.Tools
{
    /// <summary>
    /// Core.Tools services of the main container come from their Export attributes; the ones
    /// without are in AssemblyModuleForRootContainer, which the main container falls back to.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
        }
    }
}
