using System.Threading.Tasks;
using Android.Content;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using Uri = Android.Net.Uri;

namespace Mobile.Droid.Infrastructure.Services
{
  /// <summary>
  /// Outside the app a URL is handed to whatever app views it (the default browser), for both the
  /// external and the system-preferred browser.
  /// </summary>
  public class DroidBrowserService : BrowserServiceBase
  {
    public DroidBrowserService(INavigationService navigationService, IBrowserViewModelFactory browserViewModelFactory)
      : base(navigationService, browserViewModelFactory)
    {
    }

    public override Task OpenExternalBrowser(string url)
    {
      var intent = new Intent(Intent.ActionView, Uri.Parse(url));
      // Started from the application context, not an activity, so it needs a task of its own.
      intent.SetFlags(ActivityFlags.NewTask);
      Android.App.Application.Context.StartActivity(intent);

      return Task.CompletedTask;
    }

    public override Task OpenSystemPreferredBrowser(string url) => OpenExternalBrowser(url);
  }
}
