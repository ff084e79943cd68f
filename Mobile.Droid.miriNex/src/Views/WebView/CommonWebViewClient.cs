/*
 * Runs an Android WebView's navigation. Each page start or history update stores the first decoded
 * URL seen as the root, marks whether the current URL matches it, and clears the history list when
 * the root is the only page. Link loads pass through a fixed chain: deep links start an Android
 * activity and reload the root; then, if the client was built for it, any other URL goes to the
 * external browser; last, mailto links go to the e-mail service. Page finish, visited-history
 * updates and HTTP errors are raised as events, while the other WebView callbacks log and defer to
 * the base client.
 */
using System;
using System.Net;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Core.Tools.Threading;
using Core.Tools.Extensions;
using Mobile.Infrastructure.Services;
using Mobile.Droid.miriNex.Views.Controls;
using Android.Net.Http;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Browser;
using Android.Content;
using Mobile.Domain.Application.Configuration;
using Core.Tools.Application;
using Core.Tools.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.Domain.Connection.Providers;
using IWebResourceRequest = Android.Webkit.IWebResourceRequest;
using Mobile.Domain.Services.Email;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Services;
using Core.Tools.Cancellation;

namespace Mobile.Droid.miriNex.Views.WebView
{
    public class CommonWebViewClient : NavigatableWebViewClient
    {
        /// <summary>
        /// Media type and encoding handed to LoadData when the no-connection text replaces a failed
        /// page.
        /// </summary>
        protected const string PlainTextMediaType = "text/plain";
        protected const string Utf8Encoding = "utf8";
        
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CommonWebViewClient));
        /// <summary>
        /// Resolved from the global resolver on first Value access rather than in the constructor;
        /// the e-mail service below works the same way.
        /// </summary>
        private readonly Lazy<IBrowserService> _browserServiceLazy;
        /// <summary>
        /// When true, every URL that is not a deep link is sent to the external browser, so the
        /// mailto check after it is never reached.
        /// </summary>
        private readonly bool _isOpenUrlInExternalBrowser;
        private readonly Lazy<ISendEmailService> _sendEmailServiceLazy;
        /// <summary>
        /// Backing field for MainThreadDispatcher, filled on first use.
        /// </summary>
        private IMainThreadDispatcher _mainThreadDispatcher;
        /// <summary>
        /// Resolved inside the dispatched lambda on the first page start and then reused.
        /// </summary>
        private ISendFirebaseEventOnUrlChangedMainThreadService _sendFirebaseEventOnUrlChangedMainThreadService;

        /// <summary>
        /// Default construction keeps ordinary links inside the WebView.
        /// </summary>
        public CommonWebViewClient() : this(false)
        {
        }

        public CommonWebViewClient(bool isOpenUrlInExternalBrowser)
        {
            _isOpenUrlInExternalBrowser = isOpenUrlInExternalBrowser;
            _browserServiceLazy = new Lazy<IBrowserService>(() => Resolver.Instance.Resolve<IBrowserService>());
            _sendEmailServiceLazy = new Lazy<ISendEmailService>(() => Resolver.Instance.Resolve<ISendEmailService>());
        }

        /// <summary>
        /// True when the URL last passed to HandleUrlChange matches RootUrl by host, path and
        /// query.
        /// </summary>
        public bool IsOnRootPage { get; private set; }
        /// <summary>
        /// The decoded URL of the first page start or history update. It is set once, never reset,
        /// and stays null until then.
        /// </summary>
        [CanBeNull] public string RootUrl { get; private set; }

        /// <summary>
        /// Resolves the dispatcher on first access and caches it.
        /// </summary>
        private IMainThreadDispatcher MainThreadDispatcher =>
            _mainThreadDispatcher ?? (_mainThreadDispatcher = Resolver.Instance.Resolve<IMainThreadDispatcher>());

        public event Action<string> VisitedHistoryUpdated;
        public event Action PageFinished;
        public event Action<string, int> HttpErrorReceived;

        /// <summary>
        /// Updates the root state before the base call, then queues the analytics event on the main
        /// thread so this callback does not wait for it.
        /// </summary>
        public override void OnPageStarted(Android.Webkit.WebView view, string url, Bitmap favicon)
        {
            HandleUrlChange(view, url);
            base.OnPageStarted(view, url, favicon);
            MainThreadDispatcher.ExecuteAsync(() =>
            {
                _sendFirebaseEventOnUrlChangedMainThreadService ??= Resolver.Instance.Resolve<ISendFirebaseEventOnUrlChangedMainThreadService>();
                _sendFirebaseEventOnUrlChangedMainThreadService.SendIfNeeded(url);
            });
        }

        /// <summary>
        /// Refreshes the root state for history changes too, then tells subscribers the new URL.
        /// </summary>
        public override void DoUpdateVisitedHistory(Android.Webkit.WebView view, string url, bool isReload)
        {
            base.DoUpdateVisitedHistory(view, url, isReload);
            HandleUrlChange(view, url);
            VisitedHistoryUpdated?.Raise(url);
        }

        public override void OnLoadResource(Android.Webkit.WebView view, string url)
        {
            base.OnLoadResource(view, url);
            // The URL is written only at trace level; info level records just that a resource
            // loaded.
            _logger.Info("OnLoadResource. Use trace logging lever if you want to find url");
            _logger.Trace("GET: {0}", url);
        }
        
        /// <summary>
        /// Used by older platform levels. On a host-lookup failure it clears history and shows the
        /// localized no-connection text as the page. Any other error code is ignored, and the base
        /// method is not called.
        /// </summary>
        [Obsolete("deprecated, remove after dropping support of api 22")]
        public override void OnReceivedError(Android.Webkit.WebView view, [GeneratedEnum] ClientError errorCode, string description,
            string failingUrl)
        {
            if (errorCode == ClientError.HostLookup)
            {
                view.ClearHistory();
                view.LoadData(MobileStrings.NoInternetConnection, PlainTextMediaType, Utf8Encoding);
            }
        }

#pragma warning disable 618
        /// <summary>
        /// Older-platform overload that feeds the same handling chain as the request-based one.
        /// </summary>
        [Obsolete("deprecated")]
        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url)
        {
            return ShouldOverrideUrlLoading(url, view);
        }
#pragma warning restore 618

        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
        {
            // If the request or its Url is null, the chain receives a null URL.
            return ShouldOverrideUrlLoading(request?.Url?.ToString(), view);
        }

        private bool ShouldOverrideUrlLoading(string url, Android.Webkit.WebView view)
        {
            return
                TryHandleAsDeepLink(url, view) ||
                TryHandleByExternalBrowser(url) ||
                TryHandleAsEmailLink(url);
        }

        /// <summary>
        /// Handles only URLs that begin with "mailto:", compared case-sensitively.
        /// </summary>
        private bool TryHandleAsEmailLink(string url)
        {
            if (!url.StartsWith("mailto:"))
                return false;
            // Skips the seven characters of "mailto:", drops any query part and unescapes the recipient text.
            var recipient = Uri.UnescapeDataString(url[7..].Split('?')[0]);
            _sendEmailServiceLazy.Value.SendEmailAsync(recipient, string.Empty, string.Empty,
                PublicCancellationToken.None);
            return true;
        }

        /// <summary>
        /// After handing the link to an activity, reloads the root page if one is known, so the
        /// WebView moves back to the root.
        /// </summary>
        private bool TryHandleAsDeepLink(string url, Android.Webkit.WebView view)
        {
            if (!IsDeepLink(url))
                return false;
            StartActivity(url);
            if (RootUrl.HasChars())
                view.LoadUrl(RootUrl);
            return true;
        }

        private static void StartActivity(string url)
        {
            _logger.Info("Start with deeplink: " + url);
            // NewTask is required because the activity is started from the application context,
            // not from an activity.
            var intent = new Intent(
                    Intent.ActionView,
                    Android.Net.Uri.Parse(url))
                .AddFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(intent);
        }

        private static bool IsDeepLink(string url)
        {
            // A URL counts as a deep link when it begins with the configured web URL or the custom
            // link scheme.
            return url.StartsWith(DroidBuildConfiguration.Instance.MiriNexWebUrl ?? "") ||
                   url.StartsWith(DroidBuildConfiguration.Instance.CustomLinkScheme);
        }

        /// <summary>
        /// When external-browser mode is on, claims whatever URL reaches it.
        /// </summary>
        private bool TryHandleByExternalBrowser(string url)
        {
            if (!_isOpenUrlInExternalBrowser)
                return false;
            _browserServiceLazy.Value.OpenExternalBrowser(url);
            return true;
        }

        /// <summary>
        /// Percent-decodes the URL first, so RootUrl and the comparison both work on decoded text.
        /// </summary>
        private void HandleUrlChange(Android.Webkit.WebView view, string url)
        {
            var decodedUrl = WebUtility.UrlDecode(url);
            RootUrl ??= decodedUrl;
            IsOnRootPage = IsEqualUrls(RootUrl, decodedUrl);
            // On the root with nothing to go back to, the history is cleared so the root is the
            // only entry.
            if (IsOnRootPage && !view.CanGoBack())
            {
                view.ClearHistory();
            }
        }

        private static bool IsEqualUrls(string url1, string url2)
        {
            var uri1 = new Uri(url1);
            var uri2 = new Uri(url2);

            return Uri.Compare(uri1, uri2, UriComponents.PathAndQuery | UriComponents.Host,
                UriFormat.SafeUnescaped, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public override void OnFormResubmission(Android.Webkit.WebView view, Message dontResend, Message resend)
        {
            _logger.Info("OnFormResubmission");
            base.OnFormResubmission(view, dontResend, resend);
        }

        public override void OnPageCommitVisible(Android.Webkit.WebView view, string url)
        {
            _logger.Info("OnPageCommitVisible " + url);
            base.OnPageCommitVisible(view, url);
        }

        /// <summary>
        /// PageFinished is raised after the base handler has run.
        /// </summary>
        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            _logger.Info("OnPageFinished " + url);
            base.OnPageFinished(view, url);
            PageFinished?.Raise();
        }

        public override void OnReceivedClientCertRequest(Android.Webkit.WebView view, ClientCertRequest request)
        {
            // Host and port are formatted even when the request is null.
            _logger.Info("OnReceivedClientCertRequest " + request?.Host.ToStringOrNullValue() + ":" + request?.Port.ToStringOrNullValue());
            
            base.OnReceivedClientCertRequest(view, request);
        }

        public override void OnReceivedError(Android.Webkit.WebView view, IWebResourceRequest request,
            WebResourceError error)
        {
            _logger.Warn("OnReceivedError request: " + request.FormatForLog() + ", error: " + error.FormatForLog());
            base.OnReceivedError(view, request, error);
        }

        public override void OnReceivedHttpAuthRequest(Android.Webkit.WebView view, HttpAuthHandler handler, string host, string realm)
        {
            _logger.Info("OnReceivedHttpAuthRequest host: " + host + ", realm: " + realm);
            base.OnReceivedHttpAuthRequest(view, handler, host, realm);
        }

        public override void OnReceivedHttpError(Android.Webkit.WebView view, IWebResourceRequest request,
            WebResourceResponse errorResponse)
        {
            _logger.Warn("OnReceivedHttpError request: " + request.FormatForLog() + ", response: " +
                         errorResponse.FormatForLog());
            base.OnReceivedHttpError(view, request, errorResponse);

            // Android reports HTTP errors for subresources as well as the main page, so
            // subscribers may get several calls per page. The URL argument is null when the
            // request has no Url.
            HttpErrorReceived?.Raise(request.Url?.ToString(), errorResponse.StatusCode);
        }

        public override void OnReceivedLoginRequest(Android.Webkit.WebView view, string realm, string account, string args)
        {
            _logger.Info("OnReceivedLoginRequest realm: " + realm + ", account: " + account + ", args: " + args);
            base.OnReceivedLoginRequest(view, realm, account, args);
        }

        /// <summary>
        /// Only logs; the base handler decides whether the load goes on.
        /// </summary>
        public override void OnReceivedSslError(Android.Webkit.WebView view, SslErrorHandler handler, SslError error)
        {
            _logger.Warn($"OnReceivedSslError: {error.PrimaryError}. URL: {error.Url}");
            base.OnReceivedSslError(view, handler, error);
        }

        public override bool OnRenderProcessGone(Android.Webkit.WebView view, RenderProcessGoneDetail detail)
        {
            _logger.Info("OnRenderProcessGone");
            return base.OnRenderProcessGone(view, detail);
        }

        public override void OnSafeBrowsingHit(Android.Webkit.WebView view, IWebResourceRequest request, SafeBrowsingThreat threatType,
            SafeBrowsingResponse callback)
        {
            _logger.Info($"OnSafeBrowsingHit request: {request.FormatForLog()}, {threatType}");
            base.OnSafeBrowsingHit(view, request, threatType, callback);
        }

        [Obsolete("deprecated")]
        public override void OnTooManyRedirects(Android.Webkit.WebView view, Message cancelMsg, Message continueMsg)
        {
            _logger.Info("OnTooManyRedirects");
            base.OnTooManyRedirects(view, cancelMsg, continueMsg);
        }
    }
}
