using Android.Webkit;

namespace Mobile.Droid.miriNex.Views.WebView
{
    /// <summary>The base of the app's web view clients, which decide where each page load goes.</summary>
    public class NavigatableWebViewClient : WebViewClient
    {
    }
}
