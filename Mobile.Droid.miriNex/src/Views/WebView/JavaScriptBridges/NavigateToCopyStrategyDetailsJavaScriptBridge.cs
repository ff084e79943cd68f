/*
 * Receives a strategy id string from page JavaScript and, on the main thread with Send priority,
 * asks the navigation service to open that strategy's details. Java exceptions are logged with the
 * id.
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
    public class NavigateToCopyStrategyDetailsJavaScriptBridge : Java.Lang.Object
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NavigateToCopyStrategyDetailsJavaScriptBridge));

        [Export("postMessage")]
        [JavascriptInterface]
        [UsedImplicitly]
        public void HandleWebViewCall(string strategyIdAsString)
        {
            // The raw id is logged before any check, and it is passed on unparsed, even when
            // empty.
            _logger.Info("Got post message: " + strategyIdAsString);

            // Moves off the WebView bridge thread; the resolve and the navigation both run inside
            // the queued lambda.
            Resolver.Instance.Resolve<IMainThreadDispatcher>()
                .ExecuteAsync(() =>
                {
                    try
                    {
                        var service = Resolver.Instance.Resolve<INavigateToCopyStrategyDetailsPageService>();
                        // Any check of the id string is left to the service.
                        service.NavigateToStrategy(strategyIdAsString);
                    }
                    catch (Java.Lang.Exception exception)
                    {
                        _logger.Info("Failed navigate to Strategy Details from WebView with id: " + strategyIdAsString);
                        _logger.Error(exception);
                    }
                }, DispatcherPriority.Send);
        }
    }
}
