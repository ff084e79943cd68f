/*
 * Hosts a web page whose address comes from the view model and keeps a CanGoBack flag in step with
 * the page's navigation history. When the layout is attached, the web view is set up and given a
 * CommonWebViewClient whose VisitedHistoryUpdated event recomputes the flag, and detaching removes
 * that handler. The view model asks for back navigation through GoBackViewInteraction, which runs
 * OnBackPressed, and each assignment to the flag raises CanGoBackChanged.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.ViewModels.Apps.FundsManagementApp;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp
{
	[Register("mirinex.FundsManagementLiveView")]
	public class FundsManagementLiveView : BindableView<FundsManagementLiveView, IFundsManagementLiveViewModel>
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FundsManagementLiveView));

		[UsedImplicitly]
		public event EventHandler CanGoBackChanged;

		private CommonWebViewClient _webViewClient;
		private bool _canGoBack;

		public FundsManagementLiveView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		/// <summary>
		/// Created on first use and then reused, so the client subscribed on attach is the same one
		/// unsubscribed on detach.
		/// </summary>
		private CommonWebViewClient WebViewClient => _webViewClient ?? (_webViewClient = new CommonWebViewClient());

		protected override int LayoutId => Resource.Layout.FundsManagementLive_View;

		/// <summary>
		/// Looked up on every access rather than cached, which is why each caller checks it for
		/// null first.
		/// </summary>
		private Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.FundsManagementLive_View_WebView);

		private SmallProgressBar LoadingIndicator => base.FindViewById<SmallProgressBar>(Resource.Id.FundsManagementLive_View_LoadingIndicator);

		[UsedImplicitly]
		public bool CanGoBack
		{
			get => _canGoBack;
			set
			{
				_canGoBack = value;
				// Raised on every assignment, even when the value has not changed.
				CanGoBackChanged.Raise(null);
			}
		}

		private void OnBackPressed()
		{
			if (!IsLayoutInflated)
			{
				return;
			}

			// Refreshes the flag first and stops when there is no history to go back to or the
			// client reports the root page.
			if (!UpdateCanGoBack())
			{
				return;
			}

			_logger.Info("GoBack");

			if (WebView != null)
			{
				WebView.GoBack();

				// Recomputed after GoBack so the bound flag reflects the new position in the
				// history.
				UpdateCanGoBack();
			}
		}

		protected override void OnLayoutAttachedToWindow()
		{
			base.OnLayoutAttachedToWindow();

			if (WebView == null)
				return;

			WebView.Settings.JavaScriptEnabled = true;
			WebView.Settings.DomStorageEnabled = true;
			WebView.Settings.SetAppCacheEnabled(false);

			// Each attach adds the handler once and each detach removes it, so repeated attach and
			// detach cycles do not stack handlers.
			WebViewClient.VisitedHistoryUpdated += OnVisitedHistoryUpdated;
			_logger.Info($"{GetHashCode()} subscribed to {nameof(WebViewClient)} {WebViewClient.GetHashCode()}");

			WebView.SetWebViewClient(WebViewClient);
		}

		private void OnVisitedHistoryUpdated(string url)
		{
			_logger.Info($"{GetHashCode()} {nameof(OnVisitedHistoryUpdated)} {url}");
			UpdateCanGoBack();
		}

		private bool UpdateCanGoBack()
		{
			// True only with a web view, existing history and a non-root page; for example,
			// history that exists while IsOnRootPage is true still gives false.
			var result = WebView != null && WebView.CanGoBack() && !WebViewClient.IsOnRootPage;
			CanGoBack = result;
			return result;
		}

		protected override void OnLayoutDetachedFromWindow()
		{
			base.OnLayoutDetachedFromWindow();

			WebViewClient.VisitedHistoryUpdated -= OnVisitedHistoryUpdated;
			_logger.Info($"{GetHashCode()} unsubscribed from {nameof(WebViewClient)} {WebViewClient.GetHashCode()}");
		}

		protected override void CreateBindings(BindingDescriptionSet<FundsManagementLiveView, IFundsManagementLiveViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindVisibility(LoadingIndicator, vm => vm.IsLoading)
				.BindUrl(WebView, vm => vm.FundsManagementUrl)
				.BindProperty(this, v => v.CanGoBack, vm => vm.CanGoBack, mode: Core.Binding.Bindings.BindingMode.Default)
				.BindViewInteraction(this, v => v.OnBackPressed(), vm => vm.GoBackViewInteraction);
		}
	}
}
