using System;

namespace Core.Container
{
    /// <summary>
    /// A scope that keeps its own per-scope instances and disposes the container-owned instances
    /// it created when it is disposed. Child scopes are disposed with their parent.
    /// </summary>
    public interface ILifetimeScope : IComponentContext, IDisposable
    {
        ILifetimeScope BeginLifetimeScope(object tag = null);
    }
}
