using Core.Container.Build;
using Core.Container.Modules;

namespace Core.Tools
{
    /// <summary>
    /// Stands for the Core.Tools assembly when its Export attributes are collected.
    /// </summary>
    public class GeneratedAssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
        }
    }
}
