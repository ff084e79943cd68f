using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.Fragment.App;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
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
        private IUIThreadMainActivityProvider _mainActivityProvider;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.main_activity);

            _mainActivityProvider = RootResolver.Instance.Resolve<IUIThreadMainActivityProvider>();
            _mainActivityProvider.SetActivity(this);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            ActivityResultsService.Instance.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnDestroy()
        {
            _mainActivityProvider?.OnActivityDestroyed(this);
            base.OnDestroy();
        }
    }
}
