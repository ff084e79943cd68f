using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource
{
    /// <summary>
    /// Supplies the instance of one registration.
    /// </summary>
    public interface IServiceSource
    {
        object Resolve(IResolutionContext resolutionContextForDependencies);
    }
}
