/*
 * Reports WebView load errors to subscribers as ClientError values. The first OnReceivedError
 * overload to report locks in the source for this client's lifetime, and reports from the other
 * overload are then ignored.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using JetBrains.Annotations;
using Mobile.Domain.Connection.Providers;
using IWebResourceRequest = Android.Webkit.IWebResourceRequest;

namespace Mobile.Droid.miriNex.Views.WebView
{
    public class WebViewClientForCustomErrorHandling : CommonWebViewClient
    {
        /// <summary>
        /// Null until the first error; then it holds the overload that reported first.
        /// </summary>
        private WasCalledFrom? _wasCalledFrom;
        
        [CanBeNull]
        public event Action<ClientError> ClientErrorReceived;

        /// <summary>
        /// Replaces the inherited no-connection page. Every error code is passed to subscribers,
        /// and the base method is not called.
        /// </summary>
        [Obsolete("deprecated, remove after dropping support of api 22")]
        public override void OnReceivedError(Android.Webkit.WebView view, [GeneratedEnum] ClientError errorCode, 
            string description, string failingUrl)
        {
            HandleReceivedError(errorCode, WasCalledFrom.DeprecatedOnReceivedError);
        }

        public override void OnReceivedError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceError error)
        {
            // The base call does the logging before the error is forwarded.
            base.OnReceivedError(view, request, error);
            HandleReceivedError(error.ErrorCode, WasCalledFrom.OnReceivedError);
        }
        
        private void HandleReceivedError(ClientError? errorCode, WasCalledFrom wasCalledFrom)
        {
            // Only the first call sets the source. For example, if the request-based overload
            // reports first, every later call from the deprecated overload returns here.
            _wasCalledFrom ??= wasCalledFrom; 
            
            if (_wasCalledFrom != wasCalledFrom)
                return;

            if (errorCode == null)
                return;
            
            ClientErrorReceived?.Invoke(errorCode.Value);

        }

        private enum WasCalledFrom
        {
            OnReceivedError,
            DeprecatedOnReceivedError
        }
    }
}
