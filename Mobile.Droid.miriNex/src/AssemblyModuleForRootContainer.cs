/*
 * Registers the services the app needs before the main container exists: build configuration,
 * thread executors, exception and memory services, activity-driven application states and the main
 * startup pieces. DroidApplication.OnCreate creates the root container and at once resolves the
 * activity lifecycle source registered here.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Core.Tools.Application.Configuration;
using Mobile.Domain.Application.Configuration;
using Core.Tools.Application.Instrumentation.Performance;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.miriNex.Infrastructure.App;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Main;
using Mobile.Droid.miriNex.Infrastructure.App.States;
using Mobile.Droid.miriNex.Infrastructure.Instrumentation;
using Mobile.Droid.miriNex.Infrastructure.Threading;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.miriNex.Views;
using Mobile.Infrastructure;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Threading;

namespace Mobile.Droid.miriNex
{
    /// <summary>
    /// The app's services in the root container: the build configuration, the UI thread, the
    /// application states fed by activity lifecycle events, and the main bootstrapper with its
    /// container factory.
    /// </summary>
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            // The existing singleton is registered as an instance rather than built by the
            // container, so container users get the same object that DroidApplication.OnCreate
            // reads directly for ShowTestTools before the container exists.
            builder.RegisterInstance(DroidBuildConfiguration.Instance)
                   .As<IBuildConfiguration>()
                   .As<IDroidBuildConfiguration>()
                   .As<IShowDevelopmentFeatures>();

            // UI-thread and main-thread executors are registered separately, so callers ask for
            // the interface of the thread they need.
            builder.RegisterSingleInstance<DroidUIThreadExecutor, IUIThreadExecutor>();
            builder.RegisterSingleInstance<DroidMainThreadExecutor, IMainThreadExecutor>();
            builder.RegisterSingleInstance<CurrentDomainUnhandledExceptionService, ICurrentDomainUnhandledExceptionService>();
            builder.RegisterSingleInstance<DroidMobileExceptionHandler, IMobileExceptionHandler>();
            builder.RegisterSingleInstance<DroidMemoryStatusService, IMemoryStatusService>();
            builder.RegisterSingleInstance<DroidDeviceInfoProvider, IDeviceInfoProvider>();

            // activities lifecycle and application states
            builder.RegisterSingleInstance<ActivitiesLifecycleEventsSource, IActivitiesLifecycleEventsSource, IActivitiesLifecycleUIThreadEventsSource>()
                   .AsSelf();
            // The activity lifecycle source above is also registered as itself because
            // DroidApplication.OnCreate resolves it by concrete type to pass to
            // RegisterActivityLifecycleCallbacks.
            builder.RegisterSingleInstance<ActivitiesLifecycleBasedApplicationLifecycleEventsSource, IApplicationLifecycleEventsSource, IApplicationLifecycleUIThreadEventsSource>();
            builder.RegisterSingleInstance<ForegroundApplicationState, IForegroundApplicationState>();
            builder.RegisterSingleInstance<DroidActiveApplicationState, IActiveApplicationState>();
            builder.RegisterSingleInstance<AliveApplicationState, IAliveApplicationState>();
            // One main activity provider serves both UI-thread and main-thread callers through two
            // interfaces.
            builder.RegisterSingleInstance<MainActivityProvider, IUIThreadMainActivityProvider, IMainThreadMainActivityProvider>();
            builder.RegisterSingleInstance<DroidCachedCultureUIThreadService, IDroidCachedCultureUIThreadService>();
            builder.RegisterSingleInstance<ClearBundleIfNeededService, IClearBundleIfNeededService>();

            // main bootstrapper
            builder.RegisterSingleInstance<DroidMainBootstrapperInitializationStrategy, IMainBootstrapperInitializationStrategy>();
            builder.RegisterSingleInstance<DroidMainBootstrapper, IMainBootstrapper>();
            // The factory that builds the main container is registered here, in the root
            // container, so it is available before the main container exists.
            builder.RegisterSingleInstance<DroidMainContainerFactory, IMainContainerFactory>();
        }
    }
}
