using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.Fragment.App;
using System.Threading;
using Core.Tools.Application;
using Core.Tools.Threading;
using Mobile.Domain.Application;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.ViewModels.Main;
using Mobile.Droid.ViewModels.Navigation.BackStack;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Services.MainActivity;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>
    /// The launcher activity: the window the app's screens are shown in. It makes itself the current
    /// main activity and passes activity results on to the handlers that asked for them.
    /// </summary>
    [Register("mirinex.MainActivity")]
    public class MainActivity : FragmentActivity
    {
        private readonly FragmentTransactionAvailabilityService _fragmentTransactionAvailabilityService = new FragmentTransactionAvailabilityService();
        private IUIThreadMainActivityProvider _mainActivityProvider;
        private IBackStackSynchronizationService _backStackSynchronizationService;
        private MainPageView _mainPageView;
        private bool _isDestroyed;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.main_activity);

            _mainActivityProvider = RootResolver.Instance.Resolve<IUIThreadMainActivityProvider>();
            _mainActivityProvider.SetActivity(this);
            StartBackStackSynchronization();
        }

        /// <summary>
        /// The main page (menus, balance line, ribbon) and the screens of the back stack are shown here once the main container is there; the
        /// continuation comes back on the UI thread.
        /// </summary>
        private async void StartBackStackSynchronization()
        {
            await Resolver.Instance.InitializedTask;
            if (_isDestroyed)
            {
                return;
            }

            _backStackSynchronizationService = Resolver.Instance.Resolve<IBackStackSynchronizationServiceFactory>().Create(
                new BackStackFragmentActivator(),
                new BackStackFragmentManagerAdapter(SupportFragmentManager, Resource.Id.main_content),
                _fragmentTransactionAvailabilityService);

            // The main page's view model is made on the main thread, as its parts require.
            IDroidMainPageViewModel mainPage = null;
            await Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(
                () => mainPage = Resolver.Instance.Resolve<IDroidMainPageViewModel>(), DispatcherPriority.Normal, CancellationToken.None);
            if (_isDestroyed)
            {
                return;
            }

            _mainPageView = new MainPageView(Window.DecorView);
            _mainPageView.Show(mainPage);
        }

        /// <summary>
        /// The back key goes to the app's back handling (a menu, a web view's history, the top screen)
        /// once the main container is there.
        /// </summary>
        public override void OnBackPressed()
        {
            if (!Resolver.Instance.InitializedTask.IsCompleted)
            {
                base.OnBackPressed();
                return;
            }

            Resolver.Instance.Resolve<IBackPressedUIThreadHandler>().OnBackPressed(true);
        }

        protected override void OnResume()
        {
            base.OnResume();
            _fragmentTransactionAvailabilityService.IsEnabled = true;
        }

        protected override void OnStop()
        {
            _fragmentTransactionAvailabilityService.IsEnabled = false;
            base.OnStop();
        }

        /// <summary>
        /// A link opened while the app runs (a VIEW intent that the manifest's filter takes, or a tapped notification)
        /// reaches the one main activity here; it goes to the start handler on the main thread, as a start's link does. Before the main
        /// container is there, the start reads it from the activity's intent.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            Intent = intent;
            if (Resolver.Instance.InitializedTask.IsCompleted)
            {
                Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(() =>
                    Resolver.Instance.Resolve<IApplicationStartupHandler>().Start(HandleIntentService.HandleIntent(intent).LaunchUri ?? intent.DataString),
                    DispatcherPriority.Send);
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            ActivityResultsService.Instance.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnDestroy()
        {
            _isDestroyed = true;
            _backStackSynchronizationService?.Dispose();
            _mainActivityProvider?.OnActivityDestroyed(this);
            base.OnDestroy();
        }
    }
}
