using System.ComponentModel;
using System.Runtime.CompilerServices;
using Core.Container.Build;
using Core.Container.Modules;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Esta clase se usa para habilitar el uso de init en propiedades
    /// antes no se podía identificar un IsExternalInit, porque este viene en .Net5
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    class IsExternalInit
    {
    }
}
namespace Mobile.AlgoModel
{
    /// <summary>
    /// Registers no services, so this module leaves the container builder unchanged.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
        }
    }
}
