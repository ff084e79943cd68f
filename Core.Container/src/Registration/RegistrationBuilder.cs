/*
 * Collects the service types of one registration, made either for an implementation type or for a
 * ready instance, and turns them into registry entries when AddTo runs. As and AsSelf only append
 * to a list that AddTo reads, so every one of them must come before AddTo. A generic builder
 * becomes a single open generic registration. Any other builder becomes one service source, added
 * under each service type.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Creation;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registry;
using Core.Container.Services;
using Core.Container.Storage;

namespace Core.Container.Registration
{
    public interface IRegistrationBuilder
    {
        /// <summary>Adds a service type the registration answers for.</summary>
        IRegistrationBuilder As<TService>();

        IRegistrationBuilder As(Type serviceType);

        /// <summary>Adds the implementation type itself as a service type.</summary>
        IRegistrationBuilder AsSelf();
    }

    /// <summary>
    /// One registration: all its service types share its instance. With no service type given
    /// it answers for the implementation type.
    /// </summary>
    internal sealed class RegistrationBuilder : IRegistrationBuilder
    {
        /// <summary>
        /// Duplicates are kept. AddTo then adds the same source twice under that type, so an
        /// IEnumerable resolve sees it twice.
        /// </summary>
        private readonly List<Type> _serviceTypes = new List<Type>();
        private readonly Type _implementationType;
        private readonly object _instance;
        private readonly InstanceKind _instanceKind;
        private readonly Owned _owned;
        private readonly bool _isGeneric;
        /// <summary>
        /// Passed to every registry entry. When true, the entry is hidden from other containers
        /// that ask through their fallback context.
        /// </summary>
        private readonly bool _ownContainerOnly;

        public RegistrationBuilder(Type implementationType, InstanceKind instanceKind, Owned owned, bool isGeneric, bool ownContainerOnly, Type[] serviceTypes)
        {
            _implementationType = implementationType;
            _instanceKind = instanceKind;
            _owned = owned;
            _isGeneric = isGeneric;
            _ownContainerOnly = ownContainerOnly;
            _serviceTypes.AddRange(serviceTypes);
        }

        /// <summary>
        /// For a ready instance, kind and ownership keep their enum defaults and _isGeneric stays
        /// false. The implementation type is the instance's runtime type, so a null instance fails
        /// here with NullReferenceException.
        /// </summary>
        public RegistrationBuilder(object instance, bool ownContainerOnly)
        {
            _instance = instance;
            _implementationType = instance.GetType();
            _ownContainerOnly = ownContainerOnly;
        }

        public IRegistrationBuilder As<TService>()
        {
            return As(typeof(TService));
        }

        public IRegistrationBuilder As(Type serviceType)
        {
            // Skipped for generic registrations, whose definitions are open; only
            // OpenGenericRegistration later decides whether they close. Example: List<int> as
            // IEnumerable<int> passes, but List<int> as IDisposable throws.
            if (!_isGeneric && !serviceType.IsAssignableFrom(_implementationType))
            {
                throw new ArgumentException($"{_implementationType.FullName} is not a {serviceType.FullName}.", nameof(serviceType));
            }

            _serviceTypes.Add(serviceType);
            return this;
        }

        public IRegistrationBuilder AsSelf()
        {
            _serviceTypes.Add(_implementationType);
            return this;
        }

        /// <summary>
        /// Example: a builder for Foo with no As call gives the array [Foo]. With
        /// As&lt;IFoo&gt;().AsSelf() it gives [IFoo, Foo], and both entries get the same source.
        /// </summary>
        internal void AddTo(ComponentRegistry registry, string registrationName)
        {
            var serviceTypes = _serviceTypes.Count > 0 ? _serviceTypes.ToArray() : new[] { _implementationType };
            if (_isGeneric)
            {
                registry.AddGeneric(new OpenGenericRegistration(_implementationType, _instanceKind, _owned, registrationName, serviceTypes));
                return;
            }

            // A ready instance is served as it is. Otherwise the key built from kind, ownership,
            // type and name lets the scope keep and reuse the instance that reflection creates.
            IServiceSource source = _instance != null
                ? new InstanceServiceSource(_instance)
                : new KeyedInstanceServiceSource(
                    InstanceKey.CreateRuntimeKey(_instanceKind, _owned, _implementationType, registrationName),
                    new ReflectionDependencyFactory(_implementationType));

            foreach (var serviceType in serviceTypes)
            {
                registry.Add(serviceType, source, _ownContainerOnly);
            }
        }
    }
}
