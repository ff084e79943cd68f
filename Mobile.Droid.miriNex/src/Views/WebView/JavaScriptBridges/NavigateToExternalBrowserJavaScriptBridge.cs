/*
 * Receives a URL from page JavaScript and opens it in an external app or browser. Blank input is
 * ignored. If a Java exception is thrown, it is logged and a localized error dialog is queued on
 * the main thread.
 */
using System;
using Android.Webkit;
using Java.Interop;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.LocalizedStrings;
using JetBrains.Annotations;
using Core.Tools.Application;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading;
using Mobile.Domain.Connection.Providers;

namespace Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges
{
    public class NavigateToExternalBrowserJavaScriptBridge : Java.Lang.Object
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NavigateToExternalBrowserJavaScriptBridge));

        [Export("postMessage")]
        [JavascriptInterface]
        [UsedImplicitly]
        public void HandleWebViewCall(string url)
        {
            _logger.Info("Got post message: " + url);
            // Null, empty or whitespace-only URLs are dropped without a dialog.
            if (string.IsNullOrWhiteSpace(url))
                return;

            var service = Resolver.Instance.Resolve<IExternalAppUrlService>();
            // Unlike the other bridges, the open call runs directly on the JavaScript calling
            // thread.
            try
            {
                service.OpenInExternalAppOrBrowser(url);
            }
            catch (Java.Lang.Exception exception)
            {
                _logger.Info(exception);
                _logger.DevError("Failed to start activity for url");
                ShowErrorDialog();
            }
        }

        /// <summary>
        /// Shows the error dialog on the main thread with Send priority. The token comes from a
        /// freshly created private cancellation token, and the dialog task is not awaited.
        /// </summary>
        private void ShowErrorDialog()
        {
            Resolver.Instance.Resolve<IMainThreadDispatcher>()
                .ExecuteAsync(() =>
                {
                    var cancellationTokenFactory =
                        Resolver.Instance.Resolve<Core.Tools.Cancellation.IPrivateCancellationTokenFactory>();
                    Resolver.Instance.Resolve<IDialogService>()
                        .ShowMessageBoxAsync(MobileStrings.Error,
                            MobileStrings.ErrorOccurredPleaseTryAgainLaterIfTheProblemPersistPleaseContactSupport,
                            MobileStrings.Close,
                            cancellationTokenFactory.Create().PublicToken
                        );
                }, DispatcherPriority.Send);
        }
    }
}
