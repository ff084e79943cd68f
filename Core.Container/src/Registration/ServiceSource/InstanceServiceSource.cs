using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource
{
    /// <summary>
    /// A registered instance. It was made by the registrar, so the container never disposes it.
    /// </summary>
    internal sealed class InstanceServiceSource : IServiceSource
    {
        private readonly object _instance;

        public InstanceServiceSource(object instance)
        {
            _instance = instance;
        }

        public object Resolve(IResolutionContext resolutionContextForDependencies)
        {
            return _instance;
        }
    }
}
