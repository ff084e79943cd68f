/*
 * Lets page JavaScript ask the host to refresh the current URL by raising ShouldRefreshUrl.
 */
using System;
using Android.Webkit;
using Java.Interop;
using JetBrains.Annotations;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges
{
    public class RefreshUrlJavaScriptBridge : Java.Lang.Object
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SaveStringAsCsvFileJavaScriptBridge));
        
        [Export("postMessage")]
        [JavascriptInterface]
        [UsedImplicitly]
        public void HandleWebViewCall()
        {
            _logger.Info("Got post message");
            // Raised directly on the JavaScript bridge thread, so subscribers must move to the UI
            // thread themselves.
            ShouldRefreshUrl?.Invoke();
        }

        public event Action ShouldRefreshUrl;
    }
}
