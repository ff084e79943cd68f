/*
 * Serves as the Android application object: on creation it prepares static device metrics and the
 * test tools flag, builds the root container, hooks activity lifecycle callbacks and starts the
 * root bootstrapper. Afterwards it turns system callbacks into events, orientation from
 * configuration changes and cleanup requests from memory trim levels, and records each trim level
 * in a service taken from the root container. The container field is set only in OnCreate, so a
 * trim callback before that skips the recording but still raises its event.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Core.Binding;
using Core.Container;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Root;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Mobile.Droid.miriNex.Services;
using Mobile.ViewModels.Services.DeviceOrientation;

namespace Mobile.Droid.miriNex
{
    /// <summary>
    /// The application object Android creates first. It builds the root container and starts the
    /// root bootstrapper, which goes on to the main bootstrapper and the first screen.
    /// </summary>
    public class DroidApplication : Application, IDeviceOrientationProvider, IDroidMemoryUIThreadEventsSource,
        IDroidApplication, IDroidSharedPreferencesProvider
    {
        private IContainer _rootContainer;

        public DroidApplication()
        {
        }

        /// <summary>
        /// The handle-taking constructor is the one Xamarin.Android uses when it wraps an existing
        /// Java object.
        /// </summary>
        protected DroidApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Derived from the current display metrics: 2340 wide by 1080 high gives Landscape, 1080
        /// by 2340 gives Portrait, and a square screen also gives Portrait because only a strictly
        /// larger width counts as landscape.
        /// </summary>
        public DeviceOrientation? Orientation
        {
            get
            {
                var metrics = Resources?.DisplayMetrics;
                // Missing metrics or a zero dimension yields null instead of a guessed
                // orientation.
                if (metrics == null || metrics.WidthPixels == 0 || metrics.HeightPixels == 0)
                {
                    return null;
                }

                return metrics.WidthPixels > metrics.HeightPixels ? DeviceOrientation.Landscape : DeviceOrientation.Portrait;
            }
        }

        public event Action<DeviceOrientation> OrientationChanged;

        public event Action MildMemoryCleanupRequired;

        public event Action FullMemoryCleanupRequired;

        public override void OnCreate()
        {
            base.OnCreate();
            DeviceMetricsProvider.Initialize(Resources.DisplayMetrics);
            // The build configuration is read straight from its static instance because no
            // container exists yet at this point.
            Core.Tools.Instrumentation.TestTools.Initialize(((Core.Tools.Application.Configuration.IShowDevelopmentFeatures)DroidBuildConfiguration.Instance).ShowTestTools);
            // The process-wide switch of the events feed's filter: this app's feed carries the trading
            // events (deals, transactions, accounts), so their groups are offered.
            Mobile.ViewModels.Apps.Blotter.Filter.FilterGroupViewModelCollectionFactory.ShowTradingEvents = true;

            // Kept in the field so OnTrimMemory can reach the trim status service later.
            var rootContainer = _rootContainer = new DroidRootContainerFactory(this).Create();
            // Lifecycle callbacks go in before any activity starts, so the first one is seen.
            RegisterActivityLifecycleCallbacks(rootContainer.Resolve<ActivitiesLifecycleEventsSource>());

            var bootstrapper = new DroidRootBootstrapper(rootContainer,
                new BindingInitializer(rootContainer.Resolve<IUIThreadDispatcher>()));
            bootstrapper.StartInitialization();
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            var orientation = Orientation;
            // Raised on every configuration change with a known orientation, also when the
            // orientation is the same as before, so handlers see repeats.
            if (orientation.HasValue)
            {
                OrientationChanged.Raise(orientation.Value);
            }
        }

        /// <summary>
        /// Memory pressure from the system: the serious levels (those the trim status service records)
        /// free all they can, the others free caches.
        /// </summary>
        public override void OnTrimMemory(TrimMemory level)
        {
            base.OnTrimMemory(level);

            var type = ToEventType(level);
            _rootContainer?.Resolve<ITrimMemoryStatusService>().RegisterEvent(type);
            // For example TrimMemory.Background maps to Background and raises only the mild event,
            // while RunningCritical raises the full one.
            if (type == MemoryTrimEventType.RunningCritical || type == MemoryTrimEventType.Moderate || type == MemoryTrimEventType.Complete)
            {
                FullMemoryCleanupRequired.Raise();
            }
            else
            {
                MildMemoryCleanupRequired.Raise();
            }
        }

        /// <summary>
        /// Any level not listed, including Complete itself, falls to the default branch and counts
        /// as Complete, which OnTrimMemory treats as a full cleanup.
        /// </summary>
        private static MemoryTrimEventType ToEventType(TrimMemory level)
        {
            switch (level)
            {
                case TrimMemory.RunningModerate:
                    return MemoryTrimEventType.RunningModerate;
                case TrimMemory.RunningLow:
                    return MemoryTrimEventType.RunningLow;
                case TrimMemory.RunningCritical:
                    return MemoryTrimEventType.RunningCritical;
                case TrimMemory.UiHidden:
                    return MemoryTrimEventType.UiHidden;
                case TrimMemory.Background:
                    return MemoryTrimEventType.Background;
                case TrimMemory.Moderate:
                    return MemoryTrimEventType.Moderate;
                default:
                    return MemoryTrimEventType.Complete;
            }
        }
    }
}
