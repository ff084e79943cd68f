/*
 * Connects a WebView file input to Android's system chooser. OnShowFileChooser stores the page's
 * callback, registers this object for a single activity result and starts a chooser for any
 * openable file from the main activity. OnActivityResult matches the request code, hands the
 * parsed URIs, or null, back to the page and drops the callback. Only one pending request is held
 * at a time; a new one replaces the stored callback.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Webkit;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Services.MainActivity;

namespace Mobile.Droid.miriNex.Views.WebView
{
    public class FileChooseSupportWebChromeClient : WebChromeClient, IActivityResultsHandler
    {
        private const string AnyFile = "*/*";
        private IValueCallback _uploadCallback;
        /// <summary>
        /// Request code from the one-time registration; it is null until a chooser has been
        /// started.
        /// </summary>
        private int? _activityResultSubscriptionNumber;

        public void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent intent)
        {
            // Results for other request codes are ignored, as is a result that arrives after the
            // callback was answered.
            if (requestCode != _activityResultSubscriptionNumber)
                return;
            if (_uploadCallback == null)
                return;

            Android.Net.Uri[] fileUris = null;

            // Cancelled results, missing intents and intents without a data path all leave
            // fileUris null, which the page gets as "no file chosen".
            if (intent != null && resultCode == Result.Ok)
            {
                if (intent.Data?.Path != null)
                    fileUris = FileChooserParams.ParseResult((int)resultCode, intent);
            }

            _uploadCallback.OnReceiveValue(fileUris);
            // Cleared so one callback is answered only once.
            _uploadCallback = null;
        }

        public override bool OnShowFileChooser(global::Android.Webkit.WebView webView, IValueCallback filePathCallback,
            FileChooserParams fileChooserParams)
        {
            base.OnShowFileChooser(webView, filePathCallback, fileChooserParams);
            _uploadCallback = filePathCallback;

            var chooserIntent = new Intent(Intent.ActionGetContent);
            chooserIntent.AddCategory(Intent.CategoryOpenable);
            chooserIntent.SetType(AnyFile);

            var mainActivity = Core.Tools.Application.Resolver.Instance.Resolve<IUIThreadMainActivityProvider>()
                .MainActivity;
            // With no main activity the chooser is not shown; the callback stays stored but is not
            // answered here.
            if (mainActivity == null)
                return false;

            _activityResultSubscriptionNumber = ActivityResultsService.Instance.RegisterOneTimeHandler(this);
            var intent = Intent.CreateChooser(chooserIntent, string.Empty);
            mainActivity.StartActivityForResult(intent, _activityResultSubscriptionNumber.Value);
            return true;
        }
    }
}
