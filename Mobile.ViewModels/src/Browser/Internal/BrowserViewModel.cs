/*
 * Holds web view state for a browser page: a fixed initial URL and title, plus a can-go-back flag
 * and the current URL kept in thread-safe fields. Setting the current URL runs
 * OnCurrentWebViewUrlChanged, which closes the page through the navigation service once the URL
 * contains the finish URL.
 */
using System;
using Core.Binding.Interaction;
using Core.Container;
using JetBrains.Annotations;
using Mobile.Domain.Async;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Browser.Internal
{
	public class BrowserViewModel : ViewModel, IBrowserViewModel, IWebViewContainer
	{
		public BrowserViewModel(string initialUrl, string title, string finishUrl, INavigationService navigationService, IFactory<IViewInteraction> viewInteractionFactory)
		{
			_finishUrl = finishUrl;
			_navigationService = navigationService;
			InitialUrl = initialUrl;
			Title = title;
			_currentWebViewUrlField = MobileThreadSafeFields.CreateMutable<string>(this, OnCurrentWebViewUrlChanged);
			GoBackViewInteraction = viewInteractionFactory.Create();
			_canGoBack = MobileThreadSafeFields.CreateMutable(this, false);
		}

		/* IBrowserViewModel */
		public string CurrentWebViewUrl
		{
			get => _currentWebViewUrlField.Get();
			[UsedImplicitly] 
			set => _currentWebViewUrlField.Set(value, nameof(CurrentWebViewUrl));
		}

		public string InitialUrl { get; }

		public string Title { get; }


		/* IAnalyticIdProvider */
		public string AnalyticScreenId => "Browser";

		public bool CanGoBack
		{
			get => _canGoBack.Get();
			set => _canGoBack.Set(value, nameof(CanGoBack));
		}

		public IViewInteraction GoBackViewInteraction { get; }

		
		private void OnCurrentWebViewUrlChanged(string currentWebViewUrl)
		{
			// A null, empty or whitespace finish URL disables closing. The match is an ordinal
			// substring test, so the finish value found anywhere in the URL, not only at its
			// start, closes the page.
			if (!string.IsNullOrWhiteSpace(_finishUrl) && currentWebViewUrl != null && currentWebViewUrl.Contains(_finishUrl))
			{
				_navigationService.TryDisposeAndClose(this);
			}
		}

		public virtual void Dispose()
		{
			_currentWebViewUrlField.Dispose();
			_canGoBack.Dispose();
		}

		private readonly IMobileThreadSafeField<bool> _canGoBack;

		private readonly IMobileThreadSafeField<string> _currentWebViewUrlField;
		private readonly string _finishUrl;
		private readonly INavigationService _navigationService;
	}
}
