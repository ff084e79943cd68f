/*
 * Supplies services that need no registration. A constructed generic request for IEnumerable,
 * Lazy, IFactory or Func is split into its definition and arguments. IEnumerable resolves every
 * registration of its item type into an array; Lazy wraps a Func bound to a ScopeFactory; the
 * factory forms get a ScopeFactory instance or a delegate to its Create. CanResolve and TryResolve
 * apply the same tests, and LifetimeScope consults them only after its registrations.
 */
using System;
using System.Collections.Generic;
using Core.Container.Creation.Parameters;
using Core.Container.Dependency;
using Core.Container.Lifetime;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Dependencies.Instance
{
    /// <summary>
    /// Services the container provides without registration: the scope itself (IComponentContext,
    /// ILifetimeScope, IContainer), IEnumerable of all registrations of a service, and the
    /// deferred forms Lazy, IFactory and Func of a registered service.
    /// </summary>
    internal static class ImplicitDependencies
    {
        /// <summary>
        /// Maps each deferred form to the ScopeFactory of equal arity. In both, the last generic
        /// argument is the created type, and a Func is served as a delegate to that factory's
        /// Create.
        /// </summary>
        private static readonly Dictionary<Type, Type> _factories = new Dictionary<Type, Type>
        {
            { typeof(IFactory<>), typeof(ScopeFactory<>) },
            { typeof(IFactory<,>), typeof(ScopeFactory<,>) },
            { typeof(IFactory<,,>), typeof(ScopeFactory<,,>) },
            { typeof(IFactory<,,,>), typeof(ScopeFactory<,,,>) },
            { typeof(Func<>), typeof(ScopeFactory<>) },
            { typeof(Func<,>), typeof(ScopeFactory<,>) },
            { typeof(Func<,,>), typeof(ScopeFactory<,,>) },
            { typeof(Func<,,,>), typeof(ScopeFactory<,,,>) },
        };

        public static bool CanResolve(LifetimeScope scope, Type serviceType)
        {
            if (serviceType == typeof(IContainer) || serviceType == typeof(ILifetimeScope) || serviceType == typeof(IComponentContext))
            {
                return true;
            }

            if (!serviceType.IsConstructedGenericType)
            {
                return false;
            }

            var definition = serviceType.GetGenericTypeDefinition();
            var arguments = serviceType.GetGenericArguments();
            if (definition == typeof(IEnumerable<>))
            {
                // Always true, even with no registrations, which yields an empty array.
                return true;
            }

            // Only the result type must resolve: Func<string, IWidget> checks IWidget, while the
            // string is left to the argument given at Create.
            return (definition == typeof(Lazy<>) || _factories.ContainsKey(definition))
                   && scope.CanResolve(arguments[arguments.Length - 1]);
        }

        public static bool TryResolve(LifetimeScope scope, Type serviceType, ResolveOperation operation, out object value)
        {
            value = null;
            if (serviceType == typeof(IContainer))
            {
                // Returns the root scope, even when the request comes from a child scope.
                value = scope.RootScope;
                return true;
            }

            if (serviceType == typeof(ILifetimeScope) || serviceType == typeof(IComponentContext))
            {
                value = scope;
                return true;
            }

            if (!CanResolve(scope, serviceType))
            {
                return false;
            }

            var definition = serviceType.GetGenericTypeDefinition();
            var arguments = serviceType.GetGenericArguments();
            if (definition == typeof(IEnumerable<>))
            {
                return TryResolveAll(scope, serviceType, arguments[0], operation, out value);
            }

            if (definition == typeof(Lazy<>))
            {
                // The Lazy gets a Func bound to ScopeFactory<T>.Create, so T is resolved in this
                // scope on first access to Value.
                var funcType = typeof(Func<>).MakeGenericType(arguments);
                var create = CreateFactoryDelegate(scope, typeof(ScopeFactory<>), funcType, arguments);
                value = serviceType.GetConstructor(new[] { funcType }).Invoke(new object[] { create });
                return true;
            }

            var factoryType = _factories[definition].MakeGenericType(arguments);
            var factory = Activator.CreateInstance(factoryType, scope);
            // The Func definitions are the only entries whose names start with "Func"; the
            // IFactory forms are returned as the factory object itself.
            value = definition.Name.StartsWith("Func") ? Delegate.CreateDelegate(serviceType, factory, "Create") : factory;
            return true;
        }

        private static bool TryResolveAll(LifetimeScope scope, Type serviceType, Type itemType, ResolveOperation operation, out object value)
        {
            var sources = scope.RootScope.Registry.GetSources(itemType, true);
            // The fallback supplies the whole enumerable only when this container has no
            // registration of the item. Otherwise the fallback's items are not added.
            if (sources.Length == 0 && scope.RootScope.Fallback != null)
            {
                return scope.RootScope.TryResolveFromFallback(serviceType, out value);
            }

            // Array.CreateInstance yields an item-typed array, so it is assignable to the
            // requested IEnumerable. Items follow registration order and are resolved without
            // arguments in the requesting scope.
            var items = Array.CreateInstance(itemType, sources.Length);
            for (var i = 0; i < sources.Length; i++)
            {
                items.SetValue(sources[i].Resolve(new ResolutionContext(scope, operation, SuppliedArguments.None)), i);
            }

            value = items;
            return true;
        }

        private static Delegate CreateFactoryDelegate(LifetimeScope scope, Type factoryDefinition, Type delegateType, Type[] arguments)
        {
            var factory = Activator.CreateInstance(factoryDefinition.MakeGenericType(arguments), scope);
            return Delegate.CreateDelegate(delegateType, factory, "Create");
        }
    }
}
