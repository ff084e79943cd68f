using System;
using Core.Container.Attributes;
using Core.Container.Creation.Parameters;
using Core.Container.Dependency;
using Core.Container.EventArgs;
using Core.Container.Registry;

namespace Core.Container.Lifetime
{
    /// <summary>
    /// The container: the root scope, its registrations and the fallback context, a scope of
    /// another container asked for services this one has no registration for.
    /// </summary>
    internal sealed class RootLifetimeScope : LifetimeScope, IContainer
    {
        public RootLifetimeScope(ComponentRegistry registry, LifetimeScope fallback)
            : base(null, null, null)
        {
            Registry = registry;
            Fallback = fallback;
        }

        public event Action<WillCreateInstanceEventArgs> WillCreateInstance;

        public event Action<Type> DidCreateInstance;

        public ComponentRegistry Registry { get; }

        public LifetimeScope Fallback { get; }

        /// <summary>
        /// The latest container that falls back to this one. Components registered here may take
        /// dependencies that only it holds, so it is asked last, unless the request came from it.
        /// </summary>
        internal RootLifetimeScope Dependent { get; set; }

        internal void OnWillCreateInstance(Type type, LifetimeScopeKind scopeKind, InstanceKind instanceKind)
        {
            WillCreateInstance?.Invoke(new WillCreateInstanceEventArgs(type, scopeKind, instanceKind));
        }

        internal void OnDidCreateInstance(Type type)
        {
            DidCreateInstance?.Invoke(type);
        }

        internal bool TryResolveFromFallback(Type serviceType, out object value)
        {
            if (Fallback == null)
            {
                value = null;
                return false;
            }

            return Fallback.TryResolveService(serviceType, new ResolveOperation(), SuppliedArguments.None, true, out value);
        }

        internal bool CanResolveFromFallback(Type serviceType)
        {
            return Fallback != null && Fallback.CanResolve(serviceType, true);
        }

        internal bool TryResolveFromDependent(Type serviceType, out object value)
        {
            value = null;
            return Dependent != null && Dependent.TryResolveService(serviceType, new ResolveOperation(), SuppliedArguments.None, true, out value);
        }

        internal bool CanResolveFromDependent(Type serviceType)
        {
            return Dependent != null && Dependent.CanResolve(serviceType, true);
        }
    }
}
