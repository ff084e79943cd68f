// Stand-in for the Android API: Android.Webkit (WebView, WebViewClient, WebChromeClient and their arguments) and
// Android.Net.Http.SslError. The host renders no pages: a WebView keeps its URL and history and tells its client
// that a page started and finished loading, on the UI thread's queue, as Android does.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }

        public bool DomStorageEnabled { get; set; }

        public bool AppCacheEnabled { get; private set; }

        public void SetAppCacheEnabled(bool flag) => AppCacheEnabled = flag;
    }

    public class WebView : ViewGroup
    {
        private readonly List<string> _history = new List<string>();
        private int _current = -1;

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public WebViewClient WebViewClient { get; private set; } = new WebViewClient();

        public WebChromeClient WebChromeClient { get; private set; }

        /// <summary>The objects pages can call, by the name they are exposed under.</summary>
        public Dictionary<string, Java.Lang.Object> JavascriptInterfaces { get; } = new Dictionary<string, Java.Lang.Object>();

        public string Url => _current < 0 ? null : _history[_current];

        public void SetWebViewClient(WebViewClient client) => WebViewClient = client;

        public void SetWebChromeClient(WebChromeClient client) => WebChromeClient = client;

        public void AddJavascriptInterface(Java.Lang.Object obj, string name) => JavascriptInterfaces[name] = obj;

        public void LoadUrl(string url)
        {
            _history.RemoveRange(_current + 1, _history.Count - _current - 1);
            _history.Add(url);
            _current++;
            Load(url, false);
        }

        public void LoadData(string data, string mimeType, string encoding) =>
            LoadUrl("data:" + mimeType + ";charset=" + encoding + "," + data);

        public bool CanGoBack() => _current > 0;

        public void GoBack()
        {
            if (CanGoBack())
            {
                _current--;
                Load(_history[_current], true);
            }
        }

        public void ClearHistory()
        {
            if (_current >= 0)
            {
                var url = _history[_current];
                _history.Clear();
                _history.Add(url);
                _current = 0;
            }
        }

        private void Load(string url, bool isReload)
        {
            Post(() =>
            {
                WebViewClient.OnPageStarted(this, url, null);
                WebViewClient.DoUpdateVisitedHistory(this, url, isReload);
                WebViewClient.OnPageCommitVisible(this, url);
                WebViewClient.OnPageFinished(this, url);
            });
        }
    }

    public enum ClientError
    {
        Unknown = -1,
        HostLookup = -2,
        UnsupportedAuthScheme = -3,
        Authentication = -4,
        ProxyAuthentication = -5,
        Connect = -6,
        Io = -7,
        Timeout = -8,
        RedirectLoop = -9,
        UnsupportedScheme = -10,
        FailedSslHandshake = -11,
        BadUrl = -12,
        File = -13,
        FileNotFound = -14,
        TooManyRequests = -15
    }

    public enum SafeBrowsingThreat
    {
        Unknown = 0,
        Malware = 1,
        Phishing = 2,
        UnwantedSoftware = 3,
        Billing = 4
    }

    public interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }

        bool IsForMainFrame { get; }

        string Method { get; }
    }

    public interface IValueCallback : IJavaObject
    {
        void OnReceiveValue(object value);
    }

    public class WebResourceError : Java.Lang.Object
    {
        public ClientError ErrorCode { get; set; }

        public string Description { get; set; }
    }

    public class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse(string mimeType, string encoding, int statusCode, string reasonPhrase)
        {
            MimeType = mimeType;
            Encoding = encoding;
            StatusCode = statusCode;
            ReasonPhrase = reasonPhrase;
        }

        public string MimeType { get; }

        public string Encoding { get; }

        public int StatusCode { get; }

        public string ReasonPhrase { get; }
    }

    /// <summary>
    /// Cancel and Proceed do nothing in this stub, as do the Cancel methods of HttpAuthHandler and
    /// ClientCertRequest; on Android they cancel the paused request or let it go on despite the
    /// error.
    /// </summary>
    public class SslErrorHandler : Java.Lang.Object
    {
        public void Cancel()
        {
        }

        public void Proceed()
        {
        }
    }

    public class HttpAuthHandler : Java.Lang.Object
    {
        public void Cancel()
        {
        }
    }

    public class ClientCertRequest : Java.Lang.Object
    {
        public string Host { get; set; }

        public int Port { get; set; }

        public void Cancel()
        {
        }
    }

    public class RenderProcessGoneDetail : Java.Lang.Object
    {
        /// <summary>
        /// Always false in this stub; on Android it tells whether the render process crashed rather
        /// than being killed by the system.
        /// </summary>
        public bool DidCrash() => false;
    }

    public class SafeBrowsingResponse : Java.Lang.Object
    {
        public void BackToSafety(bool report)
        {
        }
    }

    /// <summary>The default client: a page loads in the WebView, and errors are left to the page.</summary>
    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) =>
            ShouldOverrideUrlLoading(view, request.Url?.ToString());

        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnPageCommitVisible(WebView view, string url)
        {
        }

        public virtual void OnLoadResource(WebView view, string url)
        {
        }

        public virtual void DoUpdateVisitedHistory(WebView view, string url, bool isReload)
        {
        }

        public virtual void OnReceivedError(WebView view, [GeneratedEnum] ClientError errorCode, string description, string failingUrl)
        {
        }

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            if (request.IsForMainFrame)
            {
                OnReceivedError(view, error.ErrorCode, error.Description, request.Url?.ToString());
            }
        }

        public virtual void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
        }

        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error) => handler.Cancel();

        public virtual void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm) => handler.Cancel();

        public virtual void OnReceivedClientCertRequest(WebView view, ClientCertRequest request) => request.Cancel();

        public virtual void OnReceivedLoginRequest(WebView view, string realm, string account, string args)
        {
        }

        /// <summary>
        /// Empty in this stub; Android's default sends dontResend, so the form is not posted again.
        /// </summary>
        public virtual void OnFormResubmission(WebView view, Message dontResend, Message resend)
        {
        }

        /// <summary>
        /// Empty in this stub; Android's default sends cancelMsg, which stops the load.
        /// </summary>
        public virtual void OnTooManyRedirects(WebView view, Message cancelMsg, Message continueMsg)
        {
        }

        public virtual bool OnRenderProcessGone(WebView view, RenderProcessGoneDetail detail) => false;

        /// <summary>
        /// This stub's default sends the user back to safety; Android's default instead shows an
        /// interstitial warning with reporting allowed.
        /// </summary>
        public virtual void OnSafeBrowsingHit(WebView view, IWebResourceRequest request, [GeneratedEnum] SafeBrowsingThreat threatType, SafeBrowsingResponse callback) =>
            callback.BackToSafety(true);
    }

    public class WebChromeClient : Java.Lang.Object
    {
        public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;

        public abstract class FileChooserParams : Java.Lang.Object
        {
            /// <summary>The URIs a chooser's result intent carries: its data URI.</summary>
            public static Android.Net.Uri[] ParseResult(int resultCode, Intent data) =>
                resultCode != (int)Android.App.Result.Ok || data?.Data == null ? null : new[] { data.Data };
        }
    }
}

namespace Android.OS
{
    public class Message : Java.Lang.Object
    {
    }
}

namespace Android.Net.Http
{
    public class SslError : Java.Lang.Object
    {
        public SslError(int primaryError, string url)
        {
            PrimaryError = primaryError;
            Url = url;
        }

        public int PrimaryError { get; }

        public string Url { get; }
    }
}
