/*
 * Hosts one WebView held in static fields and shared by every instance of this fragment. The
 * WebView is built on the first layout creation, then attached to and detached from each
 * fragment's container. CurrentUrl receives the view model's URL and loads it. Page changes
 * reported by the shared client flow back through CurrentWebViewUrl, and CanGoBack is recomputed
 * after each change. The view model can ask for back navigation or a history reset through view
 * interactions. While the fragment is shown, the soft keyboard resizes the window.
 */
using System;
using System.Linq.Expressions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Help;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.Automate;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Interaction;
using Core.Tools;
using Core.Tools.Application;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Android.Webkit;
using Application = Android.App.Application;
using Object = Java.Lang.Object;
using Resolver = Core.Tools.Application.Resolver;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Apps.Automate
{
    public class AutomateAppView : BaseFullScreenFragment<IAutomateAppViewModel>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AutomateAppView));
        /// <summary>
        /// The client and WebView are static, so navigation state survives when this fragment is
        /// destroyed and created again.
        /// </summary>
        private static CommonWebViewClient _staticCommonWebViewClient;
        /// <summary>
        /// _currentUrl holds the last URL pushed from the view model. _currentWebViewUrl holds the
        /// last URL the WebView reported.
        /// </summary>
        private string _currentUrl;
        private string _currentWebViewUrl;
        private bool _canGoBack;
        /// <summary>
        /// Set when a fragment releases the shared WebView, so that the next matching CurrentUrl
        /// does not reload the page that is already shown.
        /// </summary>
        private static bool _webViewExistsMoreThanOneFragment;
        private static Android.Webkit.WebView _staticWebView;

        protected override int LayoutId => Resource.Layout.automate_app;
        public override InflatePriority InflatePriority => InflatePriority.High;

        [UsedImplicitly]
        public string CurrentUrl
        {
            get => _currentUrl;
            set
            {
                _currentUrl = value;

                // This equality check stops a round trip. A page change sets CurrentWebViewUrl,
                // which flows to vm.CurrentUrl and back here, and without the check that same URL
                // would be loaded again.
                if (_currentUrl == _currentWebViewUrl)
                    return;

                if (_currentUrl.IsNullOrEmpty())
                    return;

                // After the fragment is re-created, the view model may resend the URL the shared
                // WebView still shows. That case skips the reload once and clears the flag.
                if (_webViewExistsMoreThanOneFragment && _staticWebView?.Url == _currentUrl)
                {
                    _webViewExistsMoreThanOneFragment = false;
                    return;
                }

                _logger.Info($"Navigating to {_currentUrl.SecureString()}");
                _staticWebView?.LoadUrl(_currentUrl);
            }
        }

        [UsedImplicitly]
        public string CurrentWebViewUrl
        {
            get => _currentWebViewUrl;
            set
            {
                _currentWebViewUrl = value;
                CurrentWebViewUrlChanged.Raise();
            }
        }

        [UsedImplicitly]
        public event EventHandler CurrentWebViewUrlChanged;

        [UsedImplicitly]
        public bool CanGoBack
        {
            get => _canGoBack;
            set
            {
                _canGoBack = value;
                CanGoBackChanged.Raise();
            }
        }

        [UsedImplicitly]
        public event EventHandler CanGoBackChanged;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The WebView is created only once, with the main activity as its context, and later
            // instances reuse it together with its settings, clients and JavaScript bridge.
            if (_staticCommonWebViewClient == null)
            {
                _staticCommonWebViewClient = new CommonWebViewClient();
                _staticWebView = new Android.Webkit.WebView(Resolver.Instance.Resolve<IUIThreadMainActivityProvider>().MainActivity);
                _staticWebView.SetWebViewClient(_staticCommonWebViewClient);
                _staticWebView.Settings.JavaScriptEnabled = true;
                _staticWebView.Settings.DomStorageEnabled = true;
                _staticWebView.Settings.SetAppCacheEnabled(false);
                _staticWebView.SetWebChromeClient(new FileChooseSupportWebChromeClient());
                _staticWebView.AddJavascriptInterface(new MobileWebViewJavaScriptBridge(), "MobileWebViewJavaScriptBridge");
            }
            // The handler is attached on every layout creation and detached in OnLayoutDestroy, so
            // only the live fragment receives page changes.
            _staticCommonWebViewClient.VisitedHistoryUpdated += OnPageChanged;

            // Android lets a view have only one parent, which is why OnLayoutDestroy must remove
            // the WebView before another instance adds it here.
            WebViewContainer?.AddView(_staticWebView);
        }

        protected override void OnLayoutResume()
        {
            base.OnLayoutResume();

            // AdjustResize applies only while this fragment is resumed. OnPause switches back to
            // AdjustPan before the base pause runs.
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustResize);

            _staticWebView.SetBackgroundColorIfPossibleByGettingColorFromResources(Resource.Color.colorAutomateWebViewBackground, Resource.Color.colorDarkPanelBackground);
        }

        public override void OnPause()
        {
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustPan);
            base.OnPause();
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IAutomateAppViewModel>, IAutomateAppViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindClickAndEnability(HelpButtonView.ClickArea, vm => vm.HelpCommand)
                .BindVisibility(HelpButtonView, vm => vm.IsHelpEnable)
                .BindProperty(this, v => v.CurrentUrl, vm => vm.CurrentUrl, BindingMode.OneWay)
                .BindProperty(this, v => v.CurrentWebViewUrl, vm => vm.CurrentUrl, BindingMode.OneWayToSource)
                .BindProperty(this, v => v.CanGoBack, vm => vm.CanGoBack, BindingMode.Default)
                .BindViewInteraction(this, v => v.OnResetAllWebViewHistoryRequested(), vm => vm.ResetAllWebViewHistoryViewInteraction)
                .BindViewInteraction(this, v => v.OnBackPressed(), vm => vm.GoBackViewInteraction);
        }
        
        private void OnResetAllWebViewHistoryRequested()
        {
            _staticWebView?.ClearHistory();
            _staticWebView?.LoadUrl("");
        }

        protected override void OnLayoutDestroy()
        {
            if (_staticCommonWebViewClient != null)
            {
                _staticCommonWebViewClient.VisitedHistoryUpdated -= OnPageChanged;
            }
            
            WebViewContainer?.RemoveView(_staticWebView);
            // The flag is set on every teardown, and the CurrentUrl setter reads it on the next
            // navigation request.
            _webViewExistsMoreThanOneFragment = true;
            
            base.OnLayoutDestroy();
        }

        private void OnPageChanged(string url)
        {
            _logger.Info($"URL changed to {url.SecureString()}");

            // Assigning only on a real change avoids raising CurrentWebViewUrlChanged and pushing
            // an unchanged URL to the view model.
            if (CurrentWebViewUrl != url)
                CurrentWebViewUrl = url;

            UpdateCanGoBack();
        }

        private void OnBackPressed()
        {
            // Back requests that arrive before the layout is inflated are ignored.
            if (!IsLayoutInflated)
                return;
            
            // The state is refreshed before navigating, so going back is skipped on the root page
            // or with no history. It is refreshed again afterwards because GoBack changes both.
            if (!UpdateCanGoBack())
                return;
            
            _staticWebView.GoBack();
            UpdateCanGoBack();
        }

        private bool UpdateCanGoBack()
        {
            if (_staticWebView == null || _staticCommonWebViewClient == null)
                return false;

            // Returns false, and reports false, when the WebView has history but the client says
            // it is on the root page. This keeps back navigation from leaving the root.
            var webViewCanGoBack = _staticWebView.CanGoBack() && !_staticCommonWebViewClient.IsOnRootPage;
            CanGoBack = webViewCanGoBack;
            return webViewCanGoBack;
        }
        
        /// <summary>
        /// Sets the help button state before binding so it does not flicker; the bindings
        /// follow, delayed.
        /// </summary>
        public override BindMode Prebind(IAutomateAppViewModel viewModel)
        {
            HelpButtonView.Visibility = viewModel.IsHelpEnable.ToViewState();

            return BindMode.Delayed;
        }

        private FrameLayout WebViewContainer => FindViewById<FrameLayout>(Resource.Id.WebViewContainer);
        private CopyHelpButtonView HelpButtonView => FindViewById<CopyHelpButtonView>(Resource.Id.HelpButtonView);
    }
}
