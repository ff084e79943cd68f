/*
 * A process-wide, thread-safe store holding one instance per service type.
 */
using System;
using System.Collections.Concurrent;
using Core.Binding.Exceptions;

namespace Core.Binding.IoC
{
    /// <summary>
    /// Services of the binding layer, filled by BindingInitializer.
    /// </summary>
    public static class Mvx
    {
        private static readonly ConcurrentDictionary<Type, object> _singletons = new ConcurrentDictionary<Type, object>();

        public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
        {
            // Registering the same type again replaces the instance, and null is refused, so
            // Resolve never returns null.
            _singletons[typeof(TInterface)] = instance ?? throw new ArgumentNullException(nameof(instance));
        }

        public static TInterface Resolve<TInterface>() where TInterface : class
        {
            if (_singletons.TryGetValue(typeof(TInterface), out var instance))
            {
                // Keys are the exact type argument used at registration, so this cast holds;
                // resolving by a base or derived type finds nothing.
                return (TInterface)instance;
            }

            throw new BindingCoreException(typeof(TInterface).FullName + " is not registered; BindingInitializer.Initialize has not run");
        }
    }
}
