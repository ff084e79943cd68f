/*
 * Receives CSV text from page JavaScript. On the UI thread dispatcher, the text is saved as a file
 * named from "invited_traders" and opened; any exception is logged.
 */
using System;
using Android.Webkit;
using Java.Interop;
using Mobile.Infrastructure.Services;
using JetBrains.Annotations;
using Core.Tools.Application;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Connection.Providers;

namespace Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges
{
    public class SaveStringAsCsvFileJavaScriptBridge : Java.Lang.Object
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SaveStringAsCsvFileJavaScriptBridge));

        [Export("postMessage")]
        [JavascriptInterface]
        [UsedImplicitly]
        public void HandleWebViewCall(string data)
        {
            // Only whether the data is empty is logged, never its content.
            var wasEmptyFileDataReceived = data.IsEmpty() ? "empty" : "not empty";
            _logger.Info("Got post message: file data is " + wasEmptyFileDataReceived);

            // Uses the UI-thread dispatcher rather than the main-thread one used by the other
            // bridges.
            Resolver.Instance.Resolve<IUIThreadDispatcher>()
                .ExecuteAsync(() =>
                {
                    try
                    {
                        Resolver.Instance.Resolve<ISaveStringAsCsvFile>()
                            .SaveAndOpen(data, "invited_traders");
                    }
                    catch (Exception exception)
                    {
                        _logger.Info("Failed to save a file from WebView");
                        _logger.Error(exception);
                    }
                }, DispatcherPriority.Send);
        }
    }
}
