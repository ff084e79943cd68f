/*
 * Each Create wraps its arguments in SuppliedArguments keyed by the declared type parameters and
 * resolves T through ResolveWithArguments. That call throws DependencyResolutionException when T
 * has no source, and ObjectDisposedException once the scope is disposed.
 */
using System;
using Core.Container.Creation.Parameters;
using Core.Container.Lifetime;

namespace Core.Container.Dependencies.Instance
{
    // The IFactory implementations the container injects. Each Create is a new resolve in the
    // scope the factory was injected from, with the arguments passed to the created component.

    internal sealed class ScopeFactory<T> : IFactory<T>
    {
        private readonly LifetimeScope _scope;

        public ScopeFactory(LifetimeScope scope)
        {
            // The scope the factory was created for; every Create resolves there, not in the
            // caller's scope.
            _scope = scope;
        }

        public T Create()
        {
            return (T)_scope.ResolveWithArguments(typeof(T), SuppliedArguments.None);
        }
    }

    internal sealed class ScopeFactory<TArg, T> : IFactory<TArg, T>
    {
        private readonly LifetimeScope _scope;

        public ScopeFactory(LifetimeScope scope)
        {
            _scope = scope;
        }

        public T Create(TArg arg)
        {
            // Typing the argument by TArg rather than by the value's runtime type lets a null
            // argument still match. Any argument also makes the created instance unshared.
            return (T)_scope.ResolveWithArguments(typeof(T), new SuppliedArguments(new[] { typeof(TArg) }, new object[] { arg }));
        }
    }

    internal sealed class ScopeFactory<TArg1, TArg2, T> : IFactory<TArg1, TArg2, T>
    {
        private readonly LifetimeScope _scope;

        public ScopeFactory(LifetimeScope scope)
        {
            _scope = scope;
        }

        public T Create(TArg1 arg1, TArg2 arg2)
        {
            // Two arguments of the same type fill same-typed constructor parameters in order: arg1
            // first, then arg2.
            return (T)_scope.ResolveWithArguments(typeof(T),
                new SuppliedArguments(new[] { typeof(TArg1), typeof(TArg2) }, new object[] { arg1, arg2 }));
        }
    }

    internal sealed class ScopeFactory<TArg1, TArg2, TArg3, T> : IFactory<TArg1, TArg2, TArg3, T>
    {
        private readonly LifetimeScope _scope;

        public ScopeFactory(LifetimeScope scope)
        {
            _scope = scope;
        }

        public T Create(TArg1 arg1, TArg2 arg2, TArg3 arg3)
        {
            return (T)_scope.ResolveWithArguments(typeof(T),
                new SuppliedArguments(new[] { typeof(TArg1), typeof(TArg2), typeof(TArg3) }, new object[] { arg1, arg2, arg3 }));
        }
    }
}
