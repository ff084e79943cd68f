using Android.Content;
using Mobile.ViewModels.Services;
using Uri = Android.Net.Uri;

namespace Mobile.Droid.Infrastructure.Services
{
  /// <summary>
  /// Hands the URL to whatever app views it: the network's own app when installed, else the browser.
  /// </summary>
  public class DroidExternalAppUrlService : IExternalAppUrlService
  {
    public void OpenInExternalAppOrBrowser(string url)
    {
      var intent = new Intent(Intent.ActionView, Uri.Parse(url));
      // Started from the application context, not an activity, so it needs a task of its own.
      intent.SetFlags(ActivityFlags.NewTask);
      Android.App.Application.Context.StartActivity(intent);
    }
  }
}
