using System;
using Core.Container.EventArgs;

namespace Core.Container
{
    /// <summary>
    /// The root lifetime scope of a built container. Instance creation in the container and in
    /// all of its child scopes is reported through the two events.
    /// </summary>
    public interface IContainer : ILifetimeScope
    {
        event Action<WillCreateInstanceEventArgs> WillCreateInstance;

        event Action<Type> DidCreateInstance;
    }
}
