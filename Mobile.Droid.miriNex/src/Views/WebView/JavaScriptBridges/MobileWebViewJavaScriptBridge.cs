/*
 * Receives postMessage calls from page JavaScript. The message route is parsed on the calling
 * thread, and unknown routes are logged and dropped. Known routes go to the message dispatcher on
 * the main thread with Send priority, and Java exceptions from that call are logged.
 */
using System;
using Android.Webkit;
using Java.Interop;
using Java.Lang;
using Mobile.Infrastructure.WebView;
using JetBrains.Annotations;
using Core.Tools.Application;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading;
using Mobile.Domain.Connection.Providers;

namespace Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges
{
    public class MobileWebViewJavaScriptBridge : Java.Lang.Object
    {
        /// <summary>
        /// Parser resolved once, when the bridge is constructed.
        /// </summary>
        readonly IWebViewMessageTypeParser _webViewMessageTypeParser = Resolver.Instance.Resolve<IWebViewMessageTypeParser>();
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MobileWebViewJavaScriptBridge));

        [Export("postMessage")]
        [JavascriptInterface]
        [UsedImplicitly]
        public void HandleWebViewCall(string message)
        {
            _logger.Info("Got post message: " + message);
            var messageRoute = _webViewMessageTypeParser.Parse(message);
            // Unknown routes stop here, so the dispatcher only ever sees a route the parser
            // recognised.
            if (messageRoute == WebViewPostMessageRoute.Unknown)
            {
                _logger.Info("Unknown webview message type!");
                return;
            }

            // JavaScript interface methods run on a WebView background thread, so service work is
            // queued to the main thread.
            Resolver.Instance.Resolve<IMainThreadDispatcher>()
                .ExecuteAsync(() =>
                {
                    try
                    {
                        // Receives both the parsed route and the raw message.
                        Resolver.Instance.Resolve<IWebViewMessageDispatcher>()
                            .CallServiceByMessageRoute(messageRoute, message);
                    }
                    catch (Java.Lang.Exception exception)
                    {
                        _logger.Info("Failed to save execute webview action");
                        _logger.Error(exception);
                    }
                }, DispatcherPriority.Send);
        }
    }
}
