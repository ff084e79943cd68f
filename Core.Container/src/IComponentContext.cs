namespace Core.Container
{
    /// <summary>
    /// Resolves services registered in a container or lifetime scope.
    /// </summary>
    public interface IComponentContext
    {
        T Resolve<T>();
    }
}
