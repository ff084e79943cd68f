/*
 * Shows an onboarding ribbon item whose rule comes from the logged-in user's profile on the CId
 * main connection manager. The rule is read again on ProfileUpdated and LoggedIn, and the
 * calculated title, color and visibility fields refresh only when it changes. Executing the ribbon
 * first requests a one-time auth token, then adds the token and theme parameters to the rule's
 * in-app URL (preferred) or external URL and opens the result. When no user is logged in, the rule
 * is null, and the close button stays visible while the arrow is hidden.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Account.InAppRules;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;
using System;

namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items.ProfileRibbonRule
{
	[Export(InstanceKind.PerResolveRoot, typeof(IFluidOnBoardingProfileRibbonRuleViewModel))]
	public class FluidOnBoardingProfileRibbonRuleViewModel : ViewModel, IFluidOnBoardingProfileRibbonRuleViewModel
	{
		private readonly IAddParametersToUrlServiceIfNeeded _addParametersToUrlServiceIfNeeded;
		private readonly IBrowserService _browserService;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IPrivateCancellationToken _cancellationToken;
		private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
		private readonly ICalculatedField<string> _customColorField;
		private readonly ICalculatedField<bool> _isCloseButtonVisibleField;
		private readonly ICalculatedField<bool> _isNavigationArrowVisibleField;
		private readonly IRequestOneTimeAuthTokenService _requestOneTimeAuthTokenService;
		private readonly ICalculatedField<string> _titleField;
		/// <summary>
		/// Null when no user is logged in or when the user's profile carries no ribbon rule.
		/// </summary>
		private CIdUserProfileRibbonRule _ruleData;

		public FluidOnBoardingProfileRibbonRuleViewModel(
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			INavigationCommandFactory navigationCommandFactory,
			IUserForceHideFluidOnboardingRibbonService forceHideFluidOnboardingRibbonService,
			IBrowserService browserService,
			IRequestOneTimeAuthTokenService requestOneTimeAuthTokenService,
			IBuildConfiguration buildConfiguration,
			IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded,
			ICIdMainConnectionManager cIdMainConnectionManager,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_browserService = browserService;
			_requestOneTimeAuthTokenService = requestOneTimeAuthTokenService;
			_buildConfiguration = buildConfiguration;
			_addParametersToUrlServiceIfNeeded = addParametersToUrlServiceIfNeeded;
			_cIdMainConnectionManager = cIdMainConnectionManager;
			_cancellationToken = privateCancellationTokenFactory.Create();
			// The null-conditional read lets construction happen before login, and the LoggedIn
			// handler fills in the rule later.
			_ruleData = _cIdMainConnectionManager.LoggedInUser?.CIdUserProfileRibbonRule;

			_customColorField = CalculatedFields.CreateCalculatedField(this, nameof(CustomColor), () =>
			{
				return _ruleData?.Color ?? "#009344";
			});

			_isCloseButtonVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsCloseButtonVisible),
				() =>
				{
					// Unlike an unset value elsewhere, only an explicit true makes a present rule
					// closable: no rule gives true, a null Closable gives false, and true gives
					// true.
					return _ruleData == null || (_ruleData.Closable.HasValue && _ruleData.Closable.Value);
				});

			_isNavigationArrowVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsNavigationArrowVisible),
				() =>
				{
					// The arrow requires an action with at least one URL, which are the only cases
					// in which TryToExecuteOnBoarding opens a browser.
					return _ruleData != null && _ruleData.Action != null
					                         && (_ruleData.Action.UrlExternal != null || _ruleData.Action.UrlInApp != null);
				});

			_titleField = CalculatedFields.CreateCalculatedField(this, nameof(Title), () =>
			{
				return _ruleData?.Title ?? string.Empty;
			});

			HideOnBoardingCommand = mobileRelayCommandFactory.Create(forceHideFluidOnboardingRibbonService.ForceHideRibbon);
			TryToExecuteOnBoardingCommand = navigationCommandFactory.Create(TryToExecuteOnBoarding);

			_cIdMainConnectionManager.ProfileUpdated += OnProfileUpdated;
			// LoggedIn passes event args, so it binds to the overload that ignores them and calls
			// the shared refresh.
			_cIdMainConnectionManager.LoggedIn += OnProfileUpdated;
		}

		public IMobileCommand TryToExecuteOnBoardingCommand { get; }
		public IMobileCommand HideOnBoardingCommand { get; }

		public string Title => _titleField.Value;
		public FluidOnboardingRibbonState State => FluidOnboardingRibbonState.RibbonRuleFromUserProfile;
		public FluidOnBoardingColor? Color => null;
		public string CustomColor => _customColorField.Value;
		public bool IsCloseButtonVisible => _isCloseButtonVisibleField.Value;
		public bool IsNavigationArrowVisible => _isNavigationArrowVisibleField.Value;

		private void OnProfileUpdated(CIdLoggedInEventArgs obj)
		{
			// The arguments are not used; the refresh reads the current user from the connection
			// manager instead.
			OnProfileUpdated();
		}

		private void OnProfileUpdated()
		{
			var newRuleData = _cIdMainConnectionManager.LoggedInUser?.CIdUserProfileRibbonRule;

			// A rule equal under == causes an early return, so bindings get no notification when
			// nothing changed.
			if (_ruleData == newRuleData)
			{
				return;
			}

			_ruleData = newRuleData;
			_customColorField.Refresh();
			_isCloseButtonVisibleField.Refresh();
			_isNavigationArrowVisibleField.Refresh();
			_titleField.Refresh();
		}

		private async void TryToExecuteOnBoarding()
		{
			// Snapshots the action, so a profile update during the token await does not change the
			// URL this run opens.
			var action = _ruleData?.Action;
			if (action == null)
			{
				return;
			}

			// The token step runs before the URL is checked, so an action with neither URL still
			// awaits it and then opens nothing; a null result ends the flow.
			var authTokenResult = await _requestOneTimeAuthTokenService.RequestIfNeeded(_cancellationToken.PublicToken)
				.HandleCancellationForNullable();
			if (authTokenResult == null)
			{
				return;
			}

			// At the moment we have two possible options, inApp or external, in the future we may extend the
			// business logic here, depending on the mobile app requirements.
			if (action.UrlInApp != null)
			{
				var urlWithParameters =
					_addParametersToUrlServiceIfNeeded.AddAuthTokenAndThemeParameters(action.UrlInApp, authTokenResult, null);
				// The in-app path uses the web-view sign-in finish substring from the build
				// configuration.
				_browserService.OpenBrowser(urlWithParameters, string.Empty, _buildConfiguration.WebViewSignInFinishUrlSubstring);
			}
			else if (action.UrlExternal != null)
			{
				var urlWithParameters =
					_addParametersToUrlServiceIfNeeded.AddAuthTokenAndThemeParameters(action.UrlExternal, authTokenResult, null);
				_browserService.OpenExternalBrowser(urlWithParameters);
			}
		}

		public void Dispose()
		{
			_cIdMainConnectionManager.ProfileUpdated -= OnProfileUpdated;
			_cIdMainConnectionManager.LoggedIn -= OnProfileUpdated;
			// Cancels the token so a token request still pending for this instance is stopped.
			_cancellationToken.TryCancel();
			TryToExecuteOnBoardingCommand.Dispose();
			HideOnBoardingCommand.Dispose();
		}
	}
}
