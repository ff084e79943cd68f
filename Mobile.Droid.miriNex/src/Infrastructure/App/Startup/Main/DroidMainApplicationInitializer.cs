using Core.Container;
using Mobile.Domain.Application.Configuration;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Bootstrapper;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    /// <summary>
    /// Starts the Android-only monitors with the shared services and starts the startup handler with
    /// the link the main activity was launched with, if it is there yet (a tapped notification's, else the opened link).
    /// </summary>
    public class DroidMainApplicationInitializer : MainApplicationInitializer
    {
        public DroidMainApplicationInitializer(IBuildConfiguration buildConfiguration, IComponentContext mainContainer)
            : base(buildConfiguration, mainContainer)
        {
        }

        protected override void InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation()
        {
            base.InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation();

            Resolve<IHideKeyboardOnNavigationMonitor>();
            Resolve<ISaveCurrentCultureToDroidSharedPreferencesMonitor>();
        }

        protected override void InvokeStartupHandler()
        {
            var intent = Resolve<IMainThreadMainActivityProvider>().MainActivity?.Intent;
            var link = intent == null ? null : HandleIntentService.HandleIntent(intent).LaunchUri ?? intent.DataString;
            Resolve<IApplicationStartupHandler>().Start(link);
        }
    }
}
