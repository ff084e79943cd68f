using Core.Container;

namespace Core.Tools.Application
{
    /// <summary>
    /// Resolves from the lifetime scope it was created in.
    /// </summary>
    public class ComponentContextResolver : IComponentContextResolver
    {
        private readonly IComponentContext _componentContext;

        public ComponentContextResolver(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        public T Resolve<T>()
        {
            return _componentContext.Resolve<T>();
        }
    }
}
