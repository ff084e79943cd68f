/*
 * Receives a parameterless postMessage from page JavaScript. It asks the navigation service to
 * open profile management on the main thread with Send priority, logging Java exceptions.
 */
using System;
using Android.Webkit;
using Java.Interop;
using Mobile.ViewModels.Apps.Invite.WebViewInteractionServices;
using JetBrains.Annotations;
using Core.Tools.Application;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading;
using Mobile.Domain.Connection.Providers;

namespace Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges
{
    public class NavigateToManageProfileJavaScriptBridge : Java.Lang.Object
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NavigateToManageProfileJavaScriptBridge));

        [Export("postMessage")]
        [JavascriptInterface]
        [UsedImplicitly]
        public void HandleWebViewCall()
        {
            _logger.Info("Got post message");

            // The call arrives on the WebView bridge thread, so navigation is queued to the main
            // thread.
            Resolver.Instance.Resolve<IMainThreadDispatcher>()
                .ExecuteAsync(() =>
                {
                    try
                    {
                        var service = Resolver.Instance.Resolve<INavigateToManageProfileService>();
                        service.Navigate();
                    }
                    catch (Java.Lang.Exception exception)
                    {
                        _logger.Info("Failed navigate to Manage Profile from WebView");
                        _logger.Error(exception);
                    }
                }, DispatcherPriority.Send);
        }
    }
}
