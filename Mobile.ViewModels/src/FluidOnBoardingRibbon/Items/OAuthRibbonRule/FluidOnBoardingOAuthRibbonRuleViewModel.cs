/*
 * Shows an onboarding ribbon item whose content comes from a rule held by the OAuth onboarding
 * repository. The title, custom color, close-button visibility and arrow visibility are calculated
 * fields derived from a cached copy of that rule. When the repository raises Changed or
 * IsReadyChanged, the rule is read again and the fields are refreshed only if it differs.
 * Executing the ribbon prefers the action's in-app URL over its external one, turns it into an
 * OAuth URL through the URL service and opens it in the matching browser. A session-invalidation
 * failure prompts the user to log in again, and an action with no URL only hides the ribbon.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Account.InAppRules;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using System;

namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items.OAuthRibbonRule
{
	[Export(InstanceKind.PerResolveRoot, typeof(IFluidOnBoardingOAuthRibbonRuleViewModel))]
	public sealed class FluidOnBoardingOAuthRibbonRuleViewModel : ViewModel, IFluidOnBoardingOAuthRibbonRuleViewModel
	{
		private readonly IOAuthFluidOnBoardingRepository _aAuthFluidOnBoardingRepository;
		private readonly IAskUserForReloginService _askUserForReloginService;
		private readonly IBrowserService _browserService;
		private readonly IBuildConfiguration _buildConfiguration;
		/// <summary>
		/// Created once per instance, and its public token is passed to the URL and relogin calls;
		/// Dispose cancels it so that pending awaits stop.
		/// </summary>
		private readonly IPrivateCancellationToken _cancellationToken;
		private readonly ICIdOAuthUrlService _cIdUrlService;
		private readonly ICalculatedField<string> _customColorField;
		private readonly IUserForceHideFluidOnboardingRibbonService _forceHideFluidOnboardingRibbonService;
		private readonly ICalculatedField<bool> _isCloseButtonVisibleField;
		private readonly ICalculatedField<bool> _isNavigationArrowVisibleField;
		private readonly ICalculatedField<string> _titleField;
		/// <summary>
		/// Cached rule that all calculated fields read; it changes only in OnProfileUpdated and is
		/// null while the repository has no rule.
		/// </summary>
		private CIdUserProfileRibbonRule _ruleData;

		public FluidOnBoardingOAuthRibbonRuleViewModel(
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			INavigationCommandFactory navigationCommandFactory,
			IUserForceHideFluidOnboardingRibbonService forceHideFluidOnboardingRibbonService,
			IBrowserService browserService,
			ICIdOAuthUrlService cIdUrlService,
			IBuildConfiguration buildConfiguration,
			IOAuthFluidOnBoardingRepository aAuthFluidOnBoardingRepository,
			IAskUserForReloginService askUserForReloginService,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_forceHideFluidOnboardingRibbonService = forceHideFluidOnboardingRibbonService;
			_browserService = browserService;
			_cIdUrlService = cIdUrlService;
			_buildConfiguration = buildConfiguration;
			_aAuthFluidOnBoardingRepository = aAuthFluidOnBoardingRepository;
			_askUserForReloginService = askUserForReloginService;
			_cancellationToken = privateCancellationTokenFactory.Create();
			_ruleData = _aAuthFluidOnBoardingRepository.Rule;

			_customColorField = CalculatedFields.CreateCalculatedField(this, nameof(CustomColor), () =>
			{
				// Uses the rule's color when one is present, and otherwise falls back to the fixed
				// literal.
				return _ruleData?.Color ?? "#009344";
			});

			_isCloseButtonVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsCloseButtonVisible),
				() =>
				{
					if (_ruleData == null)
					{
						return false;
					}

					// Closable treats an unset value as closable: a null Closable gives true,
					// false gives false, and having no rule at all gives false.
					return !_ruleData.Closable.HasValue || _ruleData.Closable.Value;
				});

			_isNavigationArrowVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsNavigationArrowVisible),
				() =>
				{
					// The arrow shows only when the action has at least one URL, which is exactly
					// the case in which TryToExecuteOnBoarding navigates.
					return _ruleData != null && _ruleData.Action != null
					                         && (_ruleData.Action.UrlExternal != null || _ruleData.Action.UrlInApp != null);
				});

			_titleField = CalculatedFields.CreateCalculatedField(this, nameof(Title), () =>
			{
				return _ruleData?.Title ?? string.Empty;
			});

			HideOnBoardingCommand = mobileRelayCommandFactory.Create(_forceHideFluidOnboardingRibbonService.ForceHideRibbon);
			TryToExecuteOnBoardingCommand = navigationCommandFactory.Create(TryToExecuteOnBoarding);

			// Both events lead to the same reread, so a rule that was null at construction is
			// picked up when either event fires.
			_aAuthFluidOnBoardingRepository.Changed += OnProfileUpdated;
			_aAuthFluidOnBoardingRepository.IsReadyChanged += OnProfileUpdated;
		}

		public IMobileCommand TryToExecuteOnBoardingCommand { get; }
		public IMobileCommand HideOnBoardingCommand { get; }

		public string Title => _titleField.Value;
		public FluidOnboardingRibbonState State => FluidOnboardingRibbonState.RibbonRuleFromUserProfile;
		public FluidOnBoardingColor? Color => null;
		public string CustomColor => _customColorField.Value;
		public bool IsCloseButtonVisible => _isCloseButtonVisibleField.Value;
		public bool IsNavigationArrowVisible => _isNavigationArrowVisibleField.Value;

		private void OnProfileUpdated()
		{
			var newRuleData = _aAuthFluidOnBoardingRepository.Rule;

			// When the rule compares equal under ==, the method returns without refreshing, so
			// bindings get no change notifications.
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
			try
			{
				// Snapshots the action, so a rule swap during the awaits below does not change
				// which URL this run uses.
				var action = _ruleData?.Action;
				if (action == null)
				{
					return;
				}

				UrlToProcess urlToProcess;
				// If both URLs are set, the in-app URL wins.
				if (action.UrlInApp != null)
				{
					urlToProcess = new UrlToProcess(UrlType.InApp, action.UrlInApp);
				}
				else if (action.UrlExternal != null)
				{
					urlToProcess = new UrlToProcess(UrlType.External, action.UrlExternal);
				}
				else
				{
					// This state should not happen but we will support it for "survival-mode".
					urlToProcess = new UrlToProcess(UrlType.None, string.Empty);
				}

				switch (urlToProcess.Type)
				{
					case UrlType.InApp:
					case UrlType.External:
						// Both URL kinds go through the OAuth URL service, and the browser
						// receives the returned URL, not the raw URL from the rule.
						var getUrlResult = await _cIdUrlService.GetOAuthUrl(urlToProcess.Url, true,
							_cancellationToken.PublicToken);

						if (!getUrlResult.Succeed)
						{
							// Only session invalidation triggers the relogin dialog; any other
							// failure ends the flow without feedback.
							if (getUrlResult.Error == GetOAuthUrlActionError.CannotGetTokenDueToSessionInvalidation)
							{
								await _askUserForReloginService.ShowDialogAndLogOutIfNeededAsync(_cancellationToken.PublicToken);
							}

							return;
						}

						if (urlToProcess.Type == UrlType.InApp)
						{
							// The in-app browser receives the OAuth sign-in finish substring from
							// the build configuration along with the URL.
							_browserService.OpenBrowser(getUrlResult.Url.NotNull(), string.Empty,
								_buildConfiguration.OAuthSignInFinishUrlSubstring);
						}
						else
						{
							_browserService.OpenExternalBrowser(getUrlResult.Url.NotNull());
						}

						break;
					// Reached when the action has neither URL, so the ribbon is hidden instead of
					// offering an action that does nothing.
					case UrlType.None:
						// At the moment we allow to do an action in the background because this option cannot
						// be configured from CId, but may be useful in the future.
						_forceHideFluidOnboardingRibbonService.ForceHideRibbon();

						break;
				}
			}
			catch (OperationCanceledException)
			{
				// The flow was canceled in some point due to user action.
				return;
			}
		}

		public void Dispose()
		{
			_aAuthFluidOnBoardingRepository.Changed -= OnProfileUpdated;
			_aAuthFluidOnBoardingRepository.IsReadyChanged -= OnProfileUpdated;
			// Cancelling here makes a running TryToExecuteOnBoarding end through its
			// OperationCanceledException catch.
			_cancellationToken.TryCancel();
			TryToExecuteOnBoardingCommand.Dispose();
			HideOnBoardingCommand.Dispose();
		}

		private enum UrlType
		{
			InApp,
			External,
			None
		}

		/// <summary>
		/// Pairs the chosen URL kind with its URL, and the None kind carries an empty string.
		/// </summary>
		private record UrlToProcess(UrlType Type, string Url);
	}
}
