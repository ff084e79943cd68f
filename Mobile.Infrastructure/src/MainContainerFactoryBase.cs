/*
 * Builds the application's main dependency container by running registration steps in a fixed
 * order, each timed through StartupPerformanceService. Attribute-based registrations come first,
 * done by reflection or by generated code as the build configuration selects. The assembly modules
 * follow, then a per-scope resolver, then a virtual hook for platform subclasses. After these the
 * root container becomes the fallback context, and last come the singletons created before the
 * container exists, registered as ready instances.
 */
using Core.Container;
using Core.Container.AttributeRegistrations;
using Core.Container.Build;
using Core.Tools.Application;
using Core.Tools.Application.Instrumentation.Performance;
using Mobile.AlgoModel;
using Mobile.Connection;
using Mobile.Domain.Application.Configuration;
using Mobile.Infrastructure.Application.Startup.Main.IndependentSingletons;
using Mobile.Infrastructure.Container;
using Mobile.Infrastructure.Persistence;
using Mobile.Infrastructure.Server;
using Mobile.ViewModels;
using Mobile.Views;
using System;
using System.Linq;

namespace Mobile.Infrastructure
{
    public abstract class MainContainerFactoryBase : IMainContainerFactory
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ILifetimeScope _rootContainer;

        /// <summary>
        /// Exposed to subclasses; this base class never reads it.
        /// </summary>
        protected readonly IDeviceInfoProvider DeviceInfoProvider;

        protected MainContainerFactoryBase(
            IBuildConfiguration buildConfiguration,
            IDeviceInfoProvider deviceInfoProvider,
            ILifetimeScope rootContainer)
        {
            _buildConfiguration = buildConfiguration;
            DeviceInfoProvider = deviceInfoProvider;

            // Kept only so Create can set it as the builder's fallback context.
            _rootContainer = rootContainer;

        }

        /// <summary>
        /// Every step receives the same builder. The three objects read from the collection are
        /// registered as they are, so they must already exist when Create runs.
        /// </summary>
        public void Create(IContainerBuilder builder, IndependentSingletonsCollection independentSingletonsCollection)
        {
            StartupPerformanceService.Instance.Measure(RegisterByExportAttributes, builder);
            StartupPerformanceService.Instance.Measure(RegisterModules, builder);
            StartupPerformanceService.Instance.Measure(RegisterAdditionalServices, builder);
            StartupPerformanceService.Instance.Measure(RegisterPlatformSpecific, builder);

            builder.RegisterFallbackContext(_rootContainer);

            // Wrapped in a lambda because this step needs two arguments, unlike the single-builder
            // steps above.
            StartupPerformanceService.Instance.Measure(() => RegisterIndependentSingletons(builder, independentSingletonsCollection));
        }

        private void RegisterIndependentSingletons(IContainerBuilder builder, IndependentSingletonsCollection independentSingletonsCollection)
        {
            // Each object is registered as an existing instance, so the container hands out these
            // same objects instead of building new ones. The serializer is also resolvable by its
            // concrete type through AsSelf.
            builder.RegisterInstance(independentSingletonsCollection.MapContainer).As<Core.Mapper.Configuration.IMapContainer>();
            builder.RegisterInstance(independentSingletonsCollection.ProtoMessageSerializer).As<Mobile.Connection.Serialization.IProtoMessageSerializer>().AsSelf();
            builder.RegisterInstance(independentSingletonsCollection.LocalCrossBrokerGuiSettingsStorage).As<Mobile.Domain.GuiSettings.ILocalCrossBrokerGuiSettingsStorage>();
        }

        private void RegisterAdditionalServices(IContainerBuilder builder)
        {
            // One ComponentContextResolver per lifetime scope, resolved through
            // IComponentContextResolver.
            builder.RegisterInstancePerLifetimeScope<ComponentContextResolver, IComponentContextResolver>();
        }

        private void RegisterByExportAttributes(IContainerBuilder builder)
        {
            // Any mode other than UseSlowReflection or UseGeneratedCode throws, and container creation stops.
            var attributeHandlingMode = _buildConfiguration.RegistrationAttributeHandlingMode();
            // Exactly one of the two strategies runs; never both.
            switch (attributeHandlingMode)
            {
                case AttributeHandlingMode.UseSlowReflection:
                    RegisterByReflectionAttributes(builder);
                    break;
                case AttributeHandlingMode.UseGeneratedCode:
                    SetCompileTimeRegistrations(builder);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void SetCompileTimeRegistrations(IContainerBuilder builder)
        {
            using (StartupPerformanceService.Instance.Measure("SetCompileTimeRegistrations", PerformanceEventLevel.Low))
            {
                // In this mode no assemblies are scanned; the builder gets the generated
                // registrations object instead.
                builder.CompileTimeRegistrations = new CompileTimeRegistrations();
            }
        }

        private void RegisterByReflectionAttributes(IContainerBuilder builder)
        {
            using (StartupPerformanceService.Instance.Measure("Reflection Registrations", PerformanceEventLevel.Low))
            {
                // The assemblies to scan are those that declare the satellite types, so one type
                // is enough to bring in its whole assembly.
                var satelliteTypes = AssembliesWithExportAttributesProvider.GetSatelliteTypes();
                var assemblies = satelliteTypes.Select(type => type.Assembly).ToArray();

                ReflectionRegistrations.Register(builder, assemblies);
            }
        }

        /// <summary>
        /// Empty by default. Platform subclasses override it to add registrations after the shared
        /// modules and before the fallback context is set.
        /// </summary>
        protected virtual void RegisterPlatformSpecific(IContainerBuilder builder)
        {
        }

        /// <summary>
        /// Registers nine assembly modules, always in this order.
        /// </summary>
        private void RegisterModules(IContainerBuilder builder)
        {
            builder.RegisterModule(new Mobile.AlgoModel.AssemblyModule());
            builder.RegisterModule(new Mobile.Infrastructure.AssemblyModule());
            builder.RegisterModule(new Mobile.Connection.AssemblyModule());
            builder.RegisterModule(new Mobile.Domain.AssemblyModule());
            builder.RegisterModule(new Mobile.Infrastructure.Persistence.AssemblyModule());
            builder.RegisterModule(new Core.Tools.AssemblyModule());
            builder.RegisterModule(new Mobile.ViewModels.AssemblyModule());
            builder.RegisterModule(new Mobile.Infrastructure.Server.AssemblyModule());
            builder.RegisterModule(new Mobile.Views.AssemblyModule());
        }
    }
}
