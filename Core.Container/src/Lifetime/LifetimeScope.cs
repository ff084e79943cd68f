/*
 * Resolves services for one scope in a tree rooted at the container and keeps the instances each
 * lifetime shares. A resolve looks first in the root's registry, then at implicit services, then
 * in the fallback container and, unless it came through the fallback, in the dependent container.
 * Shared instances live in per-key slots of the scope a lifetime selects, and each is created once
 * under its slot's lock. Create builds each instance with its dependencies taken from that holding
 * scope, and hands container-owned disposables to that scope's Disposer, which child scopes also
 * join.
 */
using System;
using System.Collections.Generic;
using Core.Container.Base;
using Core.Container.Creation;
using Core.Container.Creation.Parameters;
using Core.Container.Dependencies.Instance;
using Core.Container.Dependency;
using Core.Container.Exceptions;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Storage;

namespace Core.Container.Lifetime
{
    /// <summary>
    /// Holds the shared instances of one scope and disposes, with itself, its child scopes and the
    /// container-owned instances created in it.
    /// </summary>
    internal class LifetimeScope : ILifetimeScope
    {
        /// <summary>
        /// Keyed by InstanceKey, or in the root by (InstanceKey, thread id) for per-thread
        /// instances. Its lock also guards _disposed.
        /// </summary>
        private readonly Dictionary<object, SharedSlot> _shared = new Dictionary<object, SharedSlot>();
        private readonly Disposer _disposer = new Disposer();
        private bool _disposed;

        protected LifetimeScope(RootLifetimeScope rootScope, LifetimeScope parent, object tag)
        {
            // A null root means this scope is the root, which must then be a RootLifetimeScope for
            // the cast to succeed.
            RootScope = rootScope ?? (RootLifetimeScope)this;
            Parent = parent;
            Tag = tag;
        }

        public RootLifetimeScope RootScope { get; }

        public LifetimeScope Parent { get; }

        public object Tag { get; }

        public LifetimeScopeKind ScopeKind => Parent == null ? LifetimeScopeKind.Root : LifetimeScopeKind.Inner;

        public T Resolve<T>()
        {
            return (T)ResolveWithArguments(typeof(T), SuppliedArguments.None);
        }

        public ILifetimeScope BeginLifetimeScope(object tag = null)
        {
            return BeginChild(tag);
        }

        /// <summary>
        /// The flag is set under the lock, so concurrent calls dispose only once. Leaving the
        /// parent's Disposer afterwards keeps the parent from disposing this scope again or holding
        /// on to it.
        /// </summary>
        public void Dispose()
        {
            lock (_shared)
            {
                if (_disposed)
                {
                    return;
                }

                _disposed = true;
            }

            _disposer.Dispose();
            Parent?._disposer.Remove(this);
        }

        internal object ResolveWithArguments(Type serviceType, SuppliedArguments arguments)
        {
            ThrowIfDisposed();
            // Each top-level resolve starts a new ResolveOperation, so per-resolve instances are
            // shared only within that one call.
            if (TryResolveService(serviceType, new ResolveOperation(), arguments, false, out var value))
            {
                return value;
            }

            throw new DependencyResolutionException($"No registration for {serviceType.FullName}.");
        }

        internal bool TryResolveDependency(Type serviceType, ResolveOperation operation, out object value)
        {
            return TryResolveService(serviceType, operation, SuppliedArguments.None, false, out value);
        }

        /// <param name="viaFallback">True when another container falls back to this one; the
        /// registrations made for this container only are then not used.</param>
        internal bool TryResolveService(Type serviceType, ResolveOperation operation, SuppliedArguments arguments, bool viaFallback, out object value)
        {
            // Own-container-only registrations are used only when this container resolves for
            // itself.
            var sources = RootScope.Registry.GetSources(serviceType, !viaFallback);
            if (sources.Length > 0)
            {
                // The latest registration wins.
                value = sources[sources.Length - 1].Resolve(new ResolutionContext(this, operation, arguments));
                return true;
            }

            // Skipping the dependent when this resolve came through the fallback keeps a lookup
            // from going back across the link it came in on.
            return ImplicitDependencies.TryResolve(this, serviceType, operation, out value)
                   || RootScope.TryResolveFromFallback(serviceType, out value)
                   || (!viaFallback && RootScope.TryResolveFromDependent(serviceType, out value));
        }

        internal bool CanResolve(Type serviceType, bool viaFallback = false)
        {
            // Mirrors TryResolveService without creating anything; constructor selection relies on
            // the two agreeing.
            return RootScope.Registry.GetSources(serviceType, !viaFallback).Length > 0
                   || ImplicitDependencies.CanResolve(this, serviceType)
                   || RootScope.CanResolveFromFallback(serviceType)
                   || (!viaFallback && RootScope.CanResolveFromDependent(serviceType));
        }

        internal object GetInstance(InstanceKey key, IDependencyFactory factory, ResolutionContext context)
        {
            var lifetime = Lifetimes.Get(key.InstanceKind);
            // InChildScope is exempt because it creates a new instance every time anyway. For
            // example, an IFactory<string, IWidget> over a single-instance IWidget gives a new,
            // unstored instance on each Create.
            if (context.Arguments.Count > 0 && lifetime != LifetimeKind.InChildScope)
            {
                // Arguments handed in through a factory make the instance their own: it is not shared.
                return Create(this, key, factory, context);
            }

            switch (lifetime)
            {
                case LifetimeKind.PerResolve:
                    // Shared only among the instances created in the same ResolveOperation.
                    if (!context.Operation.TryGetShared(key, out var instance))
                    {
                        instance = Create(this, key, factory, context);
                        context.Operation.AddShared(key, instance);
                    }

                    return instance;
                case LifetimeKind.PerScope:
                    // The nearest scope, going up from here, whose tag equals the key's scope tag
                    // holds the instance. With no tag, or when none matches, this scope holds it.
                    return FindTagged(key.ScopeTag, this).GetShared(key, key, factory, context);
                case LifetimeKind.PerParentScope:
                    // The root has no parent, so it holds its own parent-scope instances.
                    return FindTagged(key.ScopeTag, Parent ?? this).GetShared(key, key, factory, context);
                case LifetimeKind.PerContainer:
                    return FindTagged(key.ScopeTag, RootScope).GetShared(key, key, factory, context);
                case LifetimeKind.PerThread:
                    // Stored in the root per thread: thread 5 and thread 7 each get their own
                    // instance of the same key.
                    return RootScope.GetShared(Tuple.Create(key, Environment.CurrentManagedThreadId), key, factory, context);
                case LifetimeKind.InChildScope:
                    // Each instance gets a new child scope, owned by this one, which then holds
                    // the instance's dependencies and disposables.
                    return Create(BeginChild(key.ScopeTag), key, factory, context);
                default:
                    return Create(this, key, factory, context);
            }
        }

        private LifetimeScope BeginChild(object tag)
        {
            ThrowIfDisposed();
            var child = new LifetimeScope(RootScope, this, tag);
            _disposer.Add(child);
            return child;
        }

        private LifetimeScope FindTagged(string tag, LifetimeScope otherwise)
        {
            if (tag != null)
            {
                for (var scope = this; scope != null; scope = scope.Parent)
                {
                    // Equals compares by value, so a string tag built elsewhere still matches.
                    if (Equals(scope.Tag, tag))
                    {
                        return scope;
                    }
                }
            }

            return otherwise;
        }

        private object GetShared(object storageKey, InstanceKey key, IDependencyFactory factory, ResolutionContext context)
        {
            SharedSlot slot;
            // The dictionary lock is held only to find or add the slot. Creation runs under the
            // slot's own lock, so different keys can be created concurrently while each key is
            // created only once.
            lock (_shared)
            {
                ThrowIfDisposed();
                if (!_shared.TryGetValue(storageKey, out slot))
                {
                    slot = new SharedSlot();
                    _shared.Add(storageKey, slot);
                }
            }

            lock (slot)
            {
                if (!slot.IsCreated)
                {
                    // Created with this holding scope as owner, so an instance held by the root
                    // but requested from a child takes its dependencies from the root.
                    slot.Value = Create(this, key, factory, context);
                    slot.IsCreated = true;
                }

                return slot.Value;
            }
        }

        /// <summary>
        /// Creates the instance with its dependencies taken from <paramref name="owner"/>, the scope
        /// that holds it, which also disposes it when the container owns it.
        /// </summary>
        private static object Create(LifetimeScope owner, InstanceKey key, IDependencyFactory factory, ResolutionContext context)
        {
            // Exit sits in finally so the operation stays balanced when creation throws.
            context.Operation.Enter(key);
            try
            {
                owner.RootScope.OnWillCreateInstance(factory.ImplementationType, owner.ScopeKind, key.InstanceKind);
                var instance = factory.Create(new ResolutionContext(owner, context.Operation, context.Arguments));
                // Only disposable instances whose ownership leaves disposal to the container join
                // the owner's Disposer.
                if (instance is IDisposable disposable && Ownership.IsDisposedByContainer(key.Owned))
                {
                    owner._disposer.Add(disposable);
                }

                owner.RootScope.OnDidCreateInstance(factory.ImplementationType);
                return instance;
            }
            finally
            {
                context.Operation.Exit();
            }
        }

        private void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name, "The lifetime scope is disposed.");
            }
        }

        private sealed class SharedSlot
        {
            /// <summary>
            /// A separate flag lets a null result count as created.
            /// </summary>
            public bool IsCreated;
            public object Value;
        }
    }
}
