/*
 * Stores the page's scroll state, sent from JavaScript as the name of a WebViewScrollState value,
 * so native code can read it later.
 */
using System;
using Android.Webkit;
using Java.Interop;
using Mobile.Views.Enums;
using JetBrains.Annotations;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Views.WebView.JavaScriptBridges
{
    public class PartnersScrollStateJavaScriptBridge : Java.Lang.Object
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PartnersScrollStateJavaScriptBridge));

        /// <summary>
        /// Holds the enum's default value until the first valid message arrives. It is written on
        /// the bridge thread.
        /// </summary>
        public WebViewScrollState CurrentScrollState { get; private set; }
        
        [Export("postMessage")]
        [JavascriptInterface]
        [UsedImplicitly]
        public void HandleWebViewCall(string scrollState)
        {
            _logger.Info("Got post message: " + scrollState);
            // Null or empty messages keep the previous state.
            if (string.IsNullOrEmpty(scrollState))
                return;

            // Enum.TryParse is case-sensitive and also accepts numeric text, so "1" sets the value
            // 1 even if no member has it.
            if(!Enum.TryParse<WebViewScrollState>(scrollState, out var newScrollState))
                return;
            
            CurrentScrollState = newScrollState;
        }
    }
}
