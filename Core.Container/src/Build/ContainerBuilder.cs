/*
 * Records each registration call as a deferred step. Build runs the steps in call order against a
 * new ComponentRegistry, which then backs a RootLifetimeScope. Each step captures the
 * own-container-only flag as it stood when the call was made; ForOwnContainerOnly raises that flag
 * only while its callback runs. An optional fallback scope must come from another container built
 * here, and the new container is linked to that container's root as Dependent, so lookups can
 * cross between the two. Build may run only once per builder.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Container.Lifetime;
using Core.Container.Modules;
using Core.Container.Registration;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Registry;

namespace Core.Container.Build
{
    public class ContainerBuilder : IContainerBuilder
    {
        // Registration steps in call order, so that a later registration wins whatever its form.
        private readonly List<Action<ComponentRegistry>> _steps;
        /// <summary>
        /// Scope of another container, consulted when this one lacks a service. Only the last
        /// RegisterFallbackContext call counts, and it is checked only at Build.
        /// </summary>
        private ILifetimeScope _fallbackContext;
        /// <summary>
        /// True only while a ForOwnContainerOnly callback runs; each registration copies it at call
        /// time.
        /// </summary>
        private bool _ownContainerOnly;
        private bool _built;

        public ContainerBuilder()
            : this(0)
        {
        }

        public ContainerBuilder(int capacity)
        {
            _steps = new List<Action<ComponentRegistry>>(capacity);
        }

        /// <summary>
        /// Read only at Build, when the registry is created, so it may be set at any point before
        /// then.
        /// </summary>
        public ICompileTimeRegistrations CompileTimeRegistrations { get; set; }

        public IRegistrationBuilder RegisterSingleInstance<TImplementation>()
        {
            return Add(typeof(TImplementation), InstanceKind.SingleInstance, Owned.No);
        }

        public IRegistrationBuilder RegisterSingleInstance<TImplementation, TService>()
            where TImplementation : TService
        {
            return Add(typeof(TImplementation), InstanceKind.SingleInstance, Owned.No, typeof(TService));
        }

        public IRegistrationBuilder RegisterSingleInstance<TImplementation, TService1, TService2>()
            where TImplementation : TService1, TService2
        {
            return Add(typeof(TImplementation), InstanceKind.SingleInstance, Owned.No, typeof(TService1), typeof(TService2));
        }

        public IRegistrationBuilder RegisterSingleInstance<TImplementation, TService1, TService2, TService3>()
            where TImplementation : TService1, TService2, TService3
        {
            return Add(typeof(TImplementation), InstanceKind.SingleInstance, Owned.No, typeof(TService1), typeof(TService2), typeof(TService3));
        }

        public IRegistrationBuilder RegisterSingleInstance<TImplementation, TService1, TService2, TService3, TService4>()
            where TImplementation : TService1, TService2, TService3, TService4
        {
            return Add(typeof(TImplementation), InstanceKind.SingleInstance, Owned.No, typeof(TService1), typeof(TService2), typeof(TService3), typeof(TService4));
        }

        /// <summary>
        /// Per-dependency registrations pass Owned.Yes, whereas the single-instance and per-scope
        /// ones pass Owned.No.
        /// </summary>
        public IRegistrationBuilder RegisterInstancePerDependency<TImplementation>()
        {
            return Add(typeof(TImplementation), InstanceKind.InstancePerDependency, Owned.Yes);
        }

        public IRegistrationBuilder RegisterInstancePerDependency<TImplementation, TService>()
            where TImplementation : TService
        {
            return Add(typeof(TImplementation), InstanceKind.InstancePerDependency, Owned.Yes, typeof(TService));
        }

        public IRegistrationBuilder RegisterInstancePerDependency<TImplementation, TService1, TService2>()
            where TImplementation : TService1, TService2
        {
            return Add(typeof(TImplementation), InstanceKind.InstancePerDependency, Owned.Yes, typeof(TService1), typeof(TService2));
        }

        public IRegistrationBuilder RegisterInstancePerLifetimeScope<TImplementation, TService>()
            where TImplementation : TService
        {
            return Add(typeof(TImplementation), InstanceKind.PerLifetimeScope, Owned.No, typeof(TService));
        }

        /// <summary>
        /// Only the single-instance generic form lets the caller choose the ownership; it defaults
        /// to Owned.No.
        /// </summary>
        public IRegistrationBuilder RegisterSingleInstanceGeneric(Type implementationDefinition, Owned owned = Owned.No)
        {
            return AddGeneric(implementationDefinition, InstanceKind.SingleInstance, owned);
        }

        public IRegistrationBuilder RegisterInstancePerDependencyGeneric(Type implementationDefinition)
        {
            return AddGeneric(implementationDefinition, InstanceKind.InstancePerDependency, Owned.Yes);
        }

        /// <summary>
        /// A null instance fails here at the call, not later in Build.
        /// </summary>
        public IRegistrationBuilder RegisterInstance(object instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException(nameof(instance));
            }

            return Add(new RegistrationBuilder(instance, _ownContainerOnly));
        }

        public void Register(SingleThreadComponentRegistration registration)
        {
            if (registration == null)
            {
                throw new ArgumentNullException(nameof(registration));
            }

            // Copied into a local so that the step, which runs at Build, sees the flag as it is
            // now. Reading the field inside the lambda would see its restored value instead.
            var ownContainerOnly = _ownContainerOnly;
            _steps.Add(registry =>
            {
                // Every source is added under the same service type, in the registration's order.
                foreach (var source in registration.Sources)
                {
                    registry.Add(registration.ServiceType, source, ownContainerOnly);
                }
            });
        }

        public void RegisterSource(IDynamicRegistrationSource source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            var ownContainerOnly = _ownContainerOnly;
            _steps.Add(registry => registry.AddDynamicSource(source, ownContainerOnly));
        }

        public void RegisterModule(IAssemblyModule module)
        {
            // The module registers straight onto this builder, so its steps interleave with the
            // surrounding calls and inherit the current own-container-only flag.
            module.RegisterServices(this);
        }

        public void RegisterFallbackContext(ILifetimeScope fallbackContext)
        {
            _fallbackContext = fallbackContext;
        }

        public void ForOwnContainerOnly(Action<IContainerBuilder> registrations)
        {
            // Restoring the flag in finally keeps nested calls correct and clears the flag even
            // when the callback throws.
            var previous = _ownContainerOnly;
            _ownContainerOnly = true;
            try
            {
                registrations(this);
            }
            finally
            {
                _ownContainerOnly = previous;
            }
        }

        /// <summary>Builds the container once; the builder cannot be built again.</summary>
        public IContainer Build()
        {
            if (_built)
            {
                throw new InvalidOperationException("The container is already built.");
            }

            // Marked before the fallback check, so a Build that throws there still leaves the
            // builder unable to build again.
            _built = true;
            LifetimeScope fallback = null;
            if (_fallbackContext != null)
            {
                // A LifetimeScope is required because the link below goes through its RootScope.
                fallback = _fallbackContext as LifetimeScope
                           ?? throw new InvalidOperationException("The fallback context must be a scope of a container built by ContainerBuilder.");
            }

            var registry = new ComponentRegistry(CompileTimeRegistrations);
            foreach (var step in _steps)
            {
                step(registry);
            }

            var container = new RootLifetimeScope(registry, fallback);
            if (fallback != null)
            {
                // Lets the fallback container's scopes reach this one through
                // TryResolveFromDependent when they find nothing themselves.
                fallback.RootScope.Dependent = container;
            }

            return container;
        }

        private IRegistrationBuilder Add(Type implementationType, InstanceKind instanceKind, Owned owned, params Type[] serviceTypes)
        {
            return Add(new RegistrationBuilder(implementationType, instanceKind, owned, false, _ownContainerOnly, serviceTypes));
        }

        private IRegistrationBuilder AddGeneric(Type implementationDefinition, InstanceKind instanceKind, Owned owned)
        {
            // typeof(Repository<>) passes; a closed type such as Repository<int>, or null, throws.
            if (implementationDefinition == null || !implementationDefinition.IsGenericTypeDefinition)
            {
                throw new ArgumentException("An open generic type is expected.", nameof(implementationDefinition));
            }

            return Add(new RegistrationBuilder(implementationDefinition, instanceKind, owned, true, _ownContainerOnly, Type.EmptyTypes));
        }

        private IRegistrationBuilder Add(RegistrationBuilder builder)
        {
            // The name is the step's index, counting every kind of step: after one RegisterSource
            // call, the next registration is named "#1".
            var registrationName = "#" + _steps.Count;
            _steps.Add(registry => builder.AddTo(registry, registrationName));
            // The step holds this same object, so settings made on the returned builder after this
            // call are in place when AddTo runs at Build.
            return builder;
        }
    }
}
