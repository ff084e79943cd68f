/*
 * Keeps one open generic registration. For each requested closed type it builds a service source
 * that creates the implementation, closed over the matching type arguments, by reflection.
 * ComponentRegistry calls TryCreateSource for every service type it has not yet cached.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Creation;
using Core.Container.Registration.ServiceSource;
using Core.Container.Storage;
using Core.Container.Utils;

namespace Core.Container.Services
{
    /// <summary>
    /// An open generic implementation registered for open generic services; each closed service
    /// type gets the implementation closed over the matching type arguments, and its own instance.
    /// </summary>
    internal sealed class OpenGenericRegistration
    {
        private readonly Type _implementationDefinition;
        private readonly InstanceKind _instanceKind;
        private readonly Owned _owned;
        private readonly string _name;
        private readonly IReadOnlyCollection<Type> _serviceDefinitions;

        public OpenGenericRegistration(Type implementationDefinition, InstanceKind instanceKind, Owned owned, string name, IReadOnlyCollection<Type> serviceDefinitions)
        {
            _implementationDefinition = implementationDefinition;
            _instanceKind = instanceKind;
            _owned = owned;
            _name = name;
            _serviceDefinitions = serviceDefinitions;
        }

        public bool TryCreateSource(Type serviceType, out IServiceSource source)
        {
            source = null;
            // Open definitions and non-generic types never match. Example: IRepo<int> goes on,
            // while IRepo<> or string returns false.
            if (!serviceType.IsConstructedGenericType)
            {
                return false;
            }

            var serviceDefinition = serviceType.GetGenericTypeDefinition();
            foreach (var definition in _serviceDefinitions)
            {
                // The service definition must be one of those registered, and the implementation
                // must close for it. Example: Repo<T> : IRepo<T>, asked for IRepo<int>, becomes
                // Repo<int>.
                if (definition == serviceDefinition
                    && GenericTypes.TryClose(_implementationDefinition, serviceType, out var implementation))
                {
                    // Each call makes a new source, but its key compares by value, so repeated
                    // calls for IRepo<int> reach the same kept instance.
                    source = new KeyedInstanceServiceSource(
                        InstanceKey.CreateRuntimeKey(_instanceKind, _owned, implementation, _name),
                        new ReflectionDependencyFactory(implementation));
                    return true;
                }
            }

            return false;
        }
    }
}
