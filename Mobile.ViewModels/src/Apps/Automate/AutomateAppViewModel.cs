/*
 * Drives the Automate app page, a single shared instance that shows web content through
 * CurrentUrl. Each time CurrentUrl changes, OnCurrentUrlChanged reads its query string to set the
 * page title, hide or show menus (which also toggles the help command) and choose the toolbar
 * items. TrySetBaseUrl reloads the base URL when the URL service becomes ready, tokens change, the
 * theme or culture changes, or a user signs in or out; with no signed-in user it clears the URL
 * and asks the view to reset web history. Initialising with an algorithm id opens that algorithm's
 * URL, and the back button first returns from it to the base page before leaving for another app.
 */
using Core.Binding.Core;
using System;
using System.Threading.Tasks;
using System.Web;
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using Mobile.LocalizedStrings;
using Mobile.Domain.Application.Themes;
using System.Linq;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.Automate
{
	[Export(InstanceKind.SingleInstance, typeof(IAutomateAppViewModel), typeof(AutomateAppViewModel))]
	public sealed class AutomateAppViewModel :
		PageViewModel<AutomateAppViewModelParameters>,
		IAutomateAppViewModel,
		IDroidSpecificCustomBackPressedHandlerViewModel,
		IAppViewModelWithDynamicMenus,
		ICurrentCultureChangedListener
	{
		private const string HelpUrl = "https://help.vendor.example/algo/mobile-algo/?theme={0}";

		private readonly IBrowserService _browserService;
		/// <summary>
		/// Set from outside (the web view) to report that it has its own history to go back
		/// through.
		/// </summary>
		private readonly IMobileThreadSafeField<bool> _canGoBack;
		private readonly ICIdAutomateUrlService _cIdAutomateUrlService;
		private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
		private readonly ICIdLoginPersistenceService _cIdLoginPersistenceService;
		private readonly ICurrentCultureService _currentCultureService;
		private readonly IMobileThreadSafeField<string> _currentUrl;
		private readonly IMobileThreadSafeField<bool> _hideMenus;
		private readonly ICalculatedField<bool> _isHelpEnable;
		private readonly IMultiAppNavigationService _multiAppNavigationService;
		private readonly IAutomateAppSearchToolbarItemViewModel _searchToolbarItem;
		private readonly IThemeProvider _themeProvider;
		private readonly IMobileThreadSafeField<string> _title;
		private readonly IMobileThreadSafeField<IReadOnlyCollection<IToolbarItemViewModel>> _toolbarItems;

		/// <summary>
		/// App that a back press navigates to; it is kept across initialisations unless new
		/// parameters supply another.
		/// </summary>
		private AppKind? _appForBackNavigation;
		/// <summary>
		/// Algorithm id waiting for a signed-in user; TrySetBaseUrl() consumes it once, then clears
		/// it.
		/// </summary>
		private long? _requestedAlgoId = null;
		/// <summary>
		/// True after an algorithm-specific URL was loaded, so the next back press returns to the
		/// base page instead of leaving the app.
		/// </summary>
		private bool _urlWithAlgorithmSet;

		public AutomateAppViewModel(IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory, ICIdAutomateUrlService cIdAutomateUrlService,
			ICIdLoginPersistenceService cIdLoginPersistenceService, IThemeProvider themeProvider,
			ICurrentCultureService currentCultureService, IMultiAppNavigationService multiAppNavigationService,
			IFactory<IAutomateAppViewModel, IAutomateAppSearchToolbarItemViewModel> automateAppSearchToolbarItemViewModelFactory,
			IValidationAdapterFactory validationAdapterFactory, IMobileRelayCommandFactory relayCommandFactory, IBrowserService browserService,
			IFactory<IViewInteraction> viewInteractionFactory, ICIdLoggedInUserService cIdLoggedInUserService)
			: base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
		{
			_cIdAutomateUrlService = cIdAutomateUrlService;
			_cIdLoginPersistenceService = cIdLoginPersistenceService;
			_themeProvider = themeProvider;
			_currentCultureService = currentCultureService;
			_multiAppNavigationService = multiAppNavigationService;
			_browserService = browserService;
			_cIdLoggedInUserService = cIdLoggedInUserService;
			// Changing the URL calls OnCurrentUrlChanged, which derives title, menu visibility and
			// toolbar items from it.
			_currentUrl = MobileThreadSafeFields.CreateMutable(this, string.Empty, OnCurrentUrlChanged);
			HelpCommand = relayCommandFactory.Create(OnHelpCommandExecute, () => IsHelpEnable);
			_title = MobileThreadSafeFields.CreateMutable(this, "miriNex Algo");
			// The ?. covers the window before _isHelpEnable is assigned a few lines below.
			_hideMenus = MobileThreadSafeFields.CreateMutable(this, false, () =>
			{
				HideMenusChanged.Raise();
				_isHelpEnable?.Refresh();
			});
			// Help is enabled only while menus are shown; each recalculation also re-queries the
			// help command's CanExecute.
			_isHelpEnable =
				CalculatedFields.CreateCalculatedField(this, nameof(IsHelpEnable), (Func<bool>) (() => !HideMenus),
					() => HelpCommand.RaiseCanExecuteChanged());
			_searchToolbarItem = automateAppSearchToolbarItemViewModelFactory.Create(this);
			_toolbarItems = MobileThreadSafeFields.CreateMutable<IReadOnlyCollection<IToolbarItemViewModel>>(this, Array.Empty<IToolbarItemViewModel>(),
				() => ToolbarItemsChanged.Raise());
			_cIdAutomateUrlService.IsReadyChanged += TrySetBaseUrl;
			_cIdLoginPersistenceService.AuthTokensChanged += TrySetBaseUrl;
			_themeProvider.MainThreadThemeChangedExceptIOSAppIsInBackground += TrySetBaseUrl;
			_cIdLoggedInUserService.SignedOut += TrySetBaseUrl;
			_cIdLoggedInUserService.LoggedIn += TrySetBaseUrl;
			_currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
			_canGoBack = MobileThreadSafeFields.CreateMutable(this, false);
			GoBackViewInteraction = viewInteractionFactory.Create();
			ResetAllWebViewHistoryViewInteraction = viewInteractionFactory.Create();
			// Runs last, once every field the URL-change path touches has been created.
			TrySetBaseUrl();
		}

		/// <summary>
		/// Lets the page be initialised again with new parameters, for example to open another
		/// algorithm on the same instance.
		/// </summary>
		public override bool IsSecondInitializationAllowed => true;

		public bool CanGoBack
		{
			get => _canGoBack.Get();
			set => _canGoBack.Set(value, nameof(CanGoBack));
		}

		public IViewInteraction GoBackViewInteraction { get; }

		public override string Title => _title.Get();

		public override string AnalyticScreenId => "AutomateApp";

		public string CurrentUrl
		{
			get => _currentUrl.Get();
			set => _currentUrl.Set(value, nameof(CurrentUrl));
		}

		public bool HideMenus
		{
			get => _hideMenus.Get();
			private set => _hideMenus.Set(value, nameof(HideMenus));
		}

		public bool IsHelpEnable => _isHelpEnable.Value;

		public Core.Binding.Core.IMobileCommand HelpCommand { get; }

		public IViewInteraction ResetAllWebViewHistoryViewInteraction { get; }

		public event Action HideMenusChanged;

		/// <summary>
		/// Back handling order: history inside the web view first, then returning from an algorithm
		/// page, and only then navigating away to another app.
		/// </summary>
		public void HandleBackPressed()
		{
			if (CanGoBack)
			{
				return;
			}

			if (HandleAlgoOpenedWithAlgorithmId())
			{
				return;
			}

			// If no back app was ever supplied, this navigates to the default AppKind value.
			_multiAppNavigationService.NavigateTo(_appForBackNavigation.GetValueOrDefault(), null,
				PublicCancellationToken.None);
		}

		public IReadOnlyCollection<IToolbarItemViewModel> ToolbarItems
		{
			get => _toolbarItems.Get();
			private set => _toolbarItems.Set(value, nameof(ToolbarItems));
		}

		public event Action ToolbarItemsChanged;

		public void OnCurrentCultureChanged()
		{
			TrySetBaseUrl();
		}

		private bool HandleAlgoOpenedWithAlgorithmId()
		{
			// Applies only to a page opened by algorithm id that hid the menus via its "title"
			// query key; the flag is cleared before the base URL reload so the next back press
			// leaves the app.
			if (!CanGoBack && _urlWithAlgorithmSet && HideMenus)
			{
				_urlWithAlgorithmSet = false;
				TrySetBaseUrl();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Adapts the LoggedIn event, whose handler takes event args, to the parameterless reload.
		/// </summary>
		private void TrySetBaseUrl(CIdLoggedInEventArgs obj)
		{
			TrySetBaseUrl();
		}

		private void OnHelpCommandExecute()
		{
			if (!IsHelpEnable)
			{
				return;
			}

			// The help page URL gets "slate" for the Slate theme and "light" for every other
			// theme.
			var url = string.Format(HelpUrl, _themeProvider.MainThreadTheme == Theme.Slate ? "slate" : "light");
			_browserService.OpenBrowser(url, MobileStrings.miriNexAlgoHelp);
		}

		private void SetTitle(string title)
		{
			_title.Set(title, nameof(Title));
		}

		private void TrySetBaseUrl()
		{
			// On sign-out the page is blanked and web history is reset so the next user cannot go
			// back into the previous user's pages.
			if (_cIdLoggedInUserService.LoggedInUser == null)
			{
				CurrentUrl = string.Empty;

				ResetAllWebViewHistoryViewInteraction.Request();

				return;
			}

			if (!_cIdAutomateUrlService.IsReady)
			{
				return;
			}
			
			// A pending algorithm id takes priority over the base URL; it is cleared before use so
			// it is applied only once.
			if (_requestedAlgoId != null)
			{
				var id = _requestedAlgoId;
				_requestedAlgoId = null;
				TrySetBaseUrl(id.Value);
				return;
			}

			var getUrlActionResult = _cIdAutomateUrlService.GetAutomateBaseUrl();
			if (getUrlActionResult.Succeed)
			{
				CurrentUrl = getUrlActionResult.Url.NotNull();
			}
		}

		/// <summary>
		/// Loads an algorithm's page. A null id does nothing, a not-ready service drops the
		/// request, and a missing user parks the id in _requestedAlgoId for TrySetBaseUrl() to use
		/// after login.
		/// </summary>
		private void TrySetBaseUrl(long? algorithmId)
		{
			if (algorithmId == null)
			{
				return;
			}

			if (!_cIdAutomateUrlService.IsReady)
			{
				return;
			}

			if (_cIdLoggedInUserService.LoggedInUser == null)
			{
				_requestedAlgoId = algorithmId;
				return;
			}

			var getUrlActionResult = _cIdAutomateUrlService.GetAutomateBaseUrlWithAlgoId(algorithmId.Value);
			if (!getUrlActionResult.Succeed)
			{
				_logger.Info($"Failed to get base url: {getUrlActionResult.Error}");
				return;
			}

			// Marks the page as algorithm-specific so back handling can return to the base page.
			_urlWithAlgorithmSet = true;
			CurrentUrl = getUrlActionResult.Url.NotNull();
		}

		/// <summary>
		/// Example: a URL ending in "?title=Foo&amp;search=1" gives title "Foo", hidden menus and a
		/// toolbar holding only the search item; a URL without '?' is parsed as an empty query, so
		/// the default title, visible menus and an empty toolbar follow.
		/// </summary>
		private void OnCurrentUrlChanged(string url)
		{
			var questionMarkIndex = url.IndexOf('?');
			var queryString =
				HttpUtility.ParseQueryString(questionMarkIndex == -1 ? string.Empty : url[(questionMarkIndex + 1)..]);

			if (queryString.AllKeys.Contains("title"))
			{
				SetTitle(queryString["title"]);
				HideMenus = true;
			}
			else
			{
				SetTitle("miriNex Algo");
				HideMenus = false;
			}

			// A new list is built on each change so the toolbar always matches the current URL,
			// and it is empty when "search" is absent.
			var newToolbarItems = new List<IToolbarItemViewModel>();
			if (queryString.AllKeys.Contains("search"))
			{
				newToolbarItems.Add(_searchToolbarItem);
			}

			ToolbarItems = newToolbarItems;
		}

		protected override async Task InitializeAsync(AutomateAppViewModelParameters parameters,
			IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);

			// A null value keeps the previous back target from an earlier initialisation.
			if (parameters.AppForBackNavigation != null)
			{
				_appForBackNavigation = parameters.AppForBackNavigation.Value;
			}
			
			// Waiting for the URL service here prevents TrySetBaseUrl(long?) from dropping the
			// algorithm id because the service is not yet ready.
			if (parameters.AlgorithmId != null)
			{
				_logger.Info($"Initializing with algorithm id: {parameters.AlgorithmId}");
				await _cIdAutomateUrlService.ReadyAsync(cancellationToken);
			}
			
			TrySetBaseUrl(parameters.AlgorithmId);
		}

		/// <summary>
		/// Logs a developer error because the instance is registered as a single instance, then
		/// unsubscribes each handler the constructor added and disposes the fields and command it
		/// created.
		/// </summary>
		public override void Dispose()
		{
			_logger.DevError("Shouldn't be disposed since it's a singleton");
			base.Dispose();
			_cIdAutomateUrlService.IsReadyChanged -= TrySetBaseUrl;
			_cIdLoginPersistenceService.AuthTokensChanged -= TrySetBaseUrl;
			_themeProvider.MainThreadThemeChangedExceptIOSAppIsInBackground -= TrySetBaseUrl;
			_cIdLoggedInUserService.SignedOut -= TrySetBaseUrl;
			_cIdLoggedInUserService.LoggedIn -= TrySetBaseUrl;
			_currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
			_currentUrl.Dispose();
			_title.Dispose();
			_hideMenus.Dispose();
			_searchToolbarItem.Dispose();
			_toolbarItems.Dispose();
			HelpCommand.Dispose();
			_canGoBack.Dispose();
		}

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AutomateAppViewModel));
	}
}
