/*
 * Returns an instance for the requested type T; how that instance is found is left to the
 * implementation.
 */
namespace Core.Tools.Application
{
    public interface IComponentContextResolver
    {
        T Resolve<T>();
    }
}
