/*
 * Fills the root dependency container for Android. It keeps the base registrations and adds three
 * assembly modules: this app's, the Droid infrastructure one, and the Droid view-models one. It
 * also registers the application object the factory was built with under four interfaces, and an
 * Amplitude analytics service as a single instance.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Domain.Services;
using Mobile.Droid.miriNex.Infrastructure.Analytic.Amplitude;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.ViewModels;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.ViewModels.Services.DeviceOrientation;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Root
{
    public class DroidRootContainerFactory : RootContainerFactory
    {
        /// <summary>
        /// Application object passed in by the caller. The container registers this existing
        /// instance and never creates one.
        /// </summary>
        private readonly DroidApplication _droidApplication;

        public DroidRootContainerFactory(DroidApplication droidApplication)
        {
            _droidApplication = droidApplication;
        }

        protected override void FillRegistrations(ContainerBuilder builder)
        {
            base.FillRegistrations(builder);

            builder.RegisterModule(new AssemblyModuleForRootContainer());
            builder.RegisterModule(new Droid.Infrastructure.AssemblyModuleForRootContainer());
            builder.RegisterModule(new Droid.ViewModels.AssemblyModuleForRootContainer());

            // One instance answers all four interfaces, so resolving any of them returns the same
            // application object.
            builder.RegisterInstance(_droidApplication)
                   .As<IDeviceOrientationProvider>()
                   .As<IDroidMemoryUIThreadEventsSource>()
                   .As<IDroidApplication>()
                   .As<IDroidSharedPreferencesProvider>();

            builder
                .RegisterSingleInstance<AmplitudeAnalyticsService, IAmplitudeAnalyticsService>();
        }
    }
}
