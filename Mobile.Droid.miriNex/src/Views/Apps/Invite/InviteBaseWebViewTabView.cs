/*
 * Loads a web page into the tab's WebView and reports which page the WebView is on. Setting
 * CurrentUrl stores the address and loads it when it has characters. The CommonWebViewClient's
 * VisitedHistoryUpdated events set CurrentWebViewUrl, which raises CurrentWebViewUrlChanged. The
 * client is attached and subscribed in OnLayoutCreated and unsubscribed in OnLayoutDestroy, so
 * updates arrive only while the layout exists. Subclasses decide how a fresh address is asked for
 * through RequestUrlUpdate.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Droid.miriNex.Views.WebView;

namespace Mobile.Droid.miriNex.Views.Apps.Invite
{
    /// <summary>
    /// An invite tab that shows a web page: CurrentUrl loads a page, CurrentWebViewUrl tells which
    /// page the web view is on.
    /// </summary>
    public abstract class InviteBaseWebViewTabView<TViewModel> : TabFragment<TViewModel>
    {
        /// <summary>
        /// One client for the fragment's whole life, so every new layout reuses it.
        /// </summary>
        private readonly CommonWebViewClient _webViewClient = new CommonWebViewClient();
        private string _currentUrl;
        private string _currentWebViewUrl;

        protected override int LayoutId => Resource.Layout.invite_web_view_tab;

        protected Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.InviteWebViewTab_WebView);

        public event EventHandler CurrentWebViewUrlChanged;

        public string CurrentUrl
        {
            get => _currentUrl;
            set
            {
                _currentUrl = value;
                if (value.HasChars())
                {
                    // Before the layout exists WebView is null, so the address is stored but
                    // nothing loads.
                    WebView?.LoadUrl(value);
                }
            }
        }

        public string CurrentWebViewUrl
        {
            get => _currentWebViewUrl;
            private set
            {
                _currentWebViewUrl = value;
                // Raised on every set, including a set to the same address.
                CurrentWebViewUrlChanged.Raise(this);
            }
        }

        /// <summary>Asks for a fresh address of the tab's page.</summary>
        protected abstract void RequestUrlUpdate();

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            WebView.Settings.JavaScriptEnabled = true;
            WebView.SetWebViewClient(_webViewClient);
            // Subscribed only after the client is attached to the WebView.
            _webViewClient.VisitedHistoryUpdated += OnVisitedHistoryUpdated;
        }

        protected override void OnLayoutDestroy()
        {
            // Without this, the next OnLayoutCreated would add a second handler, and every update
            // would be handled twice.
            _webViewClient.VisitedHistoryUpdated -= OnVisitedHistoryUpdated;
            base.OnLayoutDestroy();
        }

        private void OnVisitedHistoryUpdated(string url) => CurrentWebViewUrl = url;
    }
}
