using System;
using Core.Container.Modules;
using Core.Container.Registration;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Registry;

namespace Core.Container.Build
{
    /// <summary>
    /// Collects registrations. A later registration of a service wins over an earlier one; all of
    /// them are resolved for IEnumerable of the service.
    /// </summary>
    public interface IContainerBuilder
    {
        /// <summary>Generated registrations, consulted on demand; explicit ones win over them.</summary>
        ICompileTimeRegistrations CompileTimeRegistrations { get; set; }

        IRegistrationBuilder RegisterSingleInstance<TImplementation>();

        IRegistrationBuilder RegisterSingleInstance<TImplementation, TService>()
            where TImplementation : TService;

        IRegistrationBuilder RegisterSingleInstance<TImplementation, TService1, TService2>()
            where TImplementation : TService1, TService2;

        IRegistrationBuilder RegisterSingleInstance<TImplementation, TService1, TService2, TService3>()
            where TImplementation : TService1, TService2, TService3;

        IRegistrationBuilder RegisterSingleInstance<TImplementation, TService1, TService2, TService3, TService4>()
            where TImplementation : TService1, TService2, TService3, TService4;

        IRegistrationBuilder RegisterInstancePerDependency<TImplementation>();

        IRegistrationBuilder RegisterInstancePerDependency<TImplementation, TService>()
            where TImplementation : TService;

        IRegistrationBuilder RegisterInstancePerDependency<TImplementation, TService1, TService2>()
            where TImplementation : TService1, TService2;

        IRegistrationBuilder RegisterInstancePerLifetimeScope<TImplementation, TService>()
            where TImplementation : TService;

        IRegistrationBuilder RegisterSingleInstanceGeneric(Type implementationDefinition, Owned owned = Owned.No);

        IRegistrationBuilder RegisterInstancePerDependencyGeneric(Type implementationDefinition);

        /// <summary>Registers a ready instance, as its own type unless As is given. The container
        /// does not dispose it.</summary>
        IRegistrationBuilder RegisterInstance(object instance);

        void Register(SingleThreadComponentRegistration registration);

        void RegisterSource(IDynamicRegistrationSource source);

        void RegisterModule(IAssemblyModule module);

        /// <summary>Scope asked for services the built container has no registration for.</summary>
        void RegisterFallbackContext(ILifetimeScope fallbackContext);

        /// <summary>What is registered in <paramref name="registrations"/> is not seen by
        /// containers that use the built one as their fallback context.</summary>
        void ForOwnContainerOnly(Action<IContainerBuilder> registrations);
    }
}
