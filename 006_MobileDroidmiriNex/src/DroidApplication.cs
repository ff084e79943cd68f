using System;
using Android.App;
using Android.Runtime;
using Core.Binding;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.miriNex.Infrastructure.App.Startup.Root;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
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
        public DroidApplication()
        {
        }

        protected DroidApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DeviceOrientation? Orientation
        {
            get
            {
                var metrics = Resources?.DisplayMetrics;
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

            var rootContainer = new DroidRootContainerFactory(this).Create();
            // Lifecycle callbacks go in before any activity starts, so the first one is seen.
            RegisterActivityLifecycleCallbacks(rootContainer.Resolve<ActivitiesLifecycleEventsSource>());

            var bootstrapper = new DroidRootBootstrapper(rootContainer,
                new BindingInitializer(rootContainer.Resolve<IUIThreadDispatcher>()));
            bootstrapper.StartInitialization();
        }

        /// <summary>Raised by the host when the screen turns.</summary>
        public void OnOrientationChanged()
        {
            var orientation = Orientation;
            if (orientation.HasValue)
            {
                OrientationChanged.Raise(orientation.Value);
            }
        }

        /// <summary>Memory pressure from the system: a mild level frees caches, a full level frees all it can.</summary>
        public void OnTrimMemory(bool full)
        {
            if (full)
            {
                FullMemoryCleanupRequired.Raise();
            }
            else
            {
                MildMemoryCleanupRequired.Raise();
            }
        }
    }
}
