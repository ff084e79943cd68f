/*
 * Extends the shared root startup with Android services. The constructor runs the export-attribute
 * assertion. InitializeRootServices resolves several Android state and culture services from the
 * root container right away, so they exist from startup instead of on first use. When the build
 * enables A/B testing, it also starts a remote config fetch, and it starts the bundle cleanup
 * service. On the first UI-thread action, after the base work, it installs the Android system
 * trace implementation.
 */
using Core.Binding;
using Core.Container;
using Core.Tools.Performance;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Droid.miriNex.Infrastructure.Container;
using Mobile.Infrastructure.AbTesting;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.Infrastructure.Threading;
using Mobile.Droid.miriNex.Services.Trace;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Bootstrapper;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.miriNex.Views;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Root
{
    public class DroidRootBootstrapper : RootBootstrapper
    {
        public DroidRootBootstrapper(IContainer rootContainer, BindingInitializer bindingInitializer)
            : base(rootContainer, bindingInitializer)
        {
            DroidExportAttributesAssertionService.AssertIfNeeded();
        }

        protected override void InitializeRootServices()
        {
            // This executor is resolved before the base initialization runs.
            Resolve<IUIThreadExecutor>(); // just to initialize
            base.InitializeRootServices();

            MeasuredInvoke(InitializeAbTestingToolIfNeed);

            // Application life cycle state
            Resolve<IAliveApplicationState>();

            Resolve<ILastActivityWasMediaPickerWhenAppWasKilledDetector>();
            Resolve<IMainActivityUIThreadApplicationState>();
            Resolve<IForegroundUIThreadApplicationState>();
            Resolve<IDroidCachedCultureUIThreadService>();

            MeasuredInvoke(InitializeBundleService);
        }

        private void InitializeAbTestingToolIfNeed()
        {
            // The cast reads IsAbTestingEnabled through the IBuildConfiguration interface. The
            // fetch is only started: its task is not awaited, so startup does not wait for remote
            // config, and any error from it is not seen here.
            var isAbTestingEnabled = ((IBuildConfiguration)DroidBuildConfiguration.Instance).IsAbTestingEnabled;
            if (isAbTestingEnabled)
            {
                Resolve<IFirebaseRemoteConfigService>().FetchConfigAsync();
            }
        }

        /// <summary>
        /// Because this is async void, MeasuredInvoke only covers the part that runs before the
        /// first await. An exception thrown after the await is not returned to the caller.
        /// </summary>
        private async void InitializeBundleService()
        {
            await Resolve<IClearBundleIfNeededService>().Initialize(PublicCancellationToken.None);
        }

        protected override void OnUIThreadFirstAction()
        {
            // The base first action runs before the system trace is installed.
            base.OnUIThreadFirstAction();
            SystemTrace.Initialize(new DroidSystemTrace());
        }
    }
}
