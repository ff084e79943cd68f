/*
 * Runs the open-live-account flow for builds other than Elronex as a single async operation. The
 * flow takes the first branch that applies. With broker OAuth enabled it opens the OAuth web view.
 * Otherwise it opens the sponsor's referral link, or, once the live-account settings are ready, it
 * warns that no further live accounts are allowed or runs the configured creation method. Both
 * properties read the OAuth settings when OAuth is on and the live-account settings otherwise, and
 * return false while those settings are not ready. The ready status wraps both settings sources.
 */
using System;
using System.Threading.Tasks;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.AccountCreation;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Social;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CreateAccount.Live
{
	/// <summary>
	/// Not exported; built by the provider when the broker is not a Elronex broker.
	/// </summary>
	public sealed class OpenLiveAccountPageService : ReadyStatusWrapper, IOpenLiveAccountPageService
	{
		[NotNull] private readonly IAddParametersToUrlServiceIfNeeded _addParametersToUrlServiceIfNeeded;
		[NotNull] private readonly IAnalyticService _analyticService;
		[NotNull] private readonly IAskUserForReloginService _askUserForReloginService;
		[NotNull] private readonly IGuiSettings<BrokerOAuthSettingsSection> _brokerOAuthSettings;
		[NotNull] private readonly IBrowserService _browserService;
		[NotNull] private readonly IBuildConfiguration _buildConfiguration;
		[NotNull] private readonly ICIdOAuthUrlService _cIdUrlService;
		[NotNull] private readonly IGuiSettings<CreateLiveAccountSettingsSection> _createLiveAccountSettings;
		[NotNull] private readonly IDialogService _dialogService;
		[NotNull] private readonly INavigationService _navigationService;
		[NotNull] private readonly IOAuthBrowserService _oAuthBrowserService;
		[NotNull] private readonly IRequestOneTimeAuthTokenService _requestOneTimeAuthTokenService;
		/// <summary>
		/// Wraps ShowOpenLiveAccountPageAsync under this class's name; ShowOpenLiveAccountPage only
		/// calls Start on it, and Dispose disposes it.
		/// </summary>
		[NotNull] private readonly ISingularAsyncOperation _showOpenLiveAccountPageOperation;
		[NotNull] private readonly ISponsorInfoRepository _sponsorInfoRepository;

		public OpenLiveAccountPageService(
			[NotNull] IGuiSettings<CreateLiveAccountSettingsSection> createLiveAccountSettings,
			[NotNull] INavigationService navigationService,
			[NotNull] IBrowserService browserService,
			[NotNull] IAnalyticService analyticService,
			[NotNull] IBuildConfiguration buildConfiguration,
			[NotNull] IRequestOneTimeAuthTokenService requestOneTimeAuthTokenService,
			[NotNull] IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded,
			[NotNull] ICIdOAuthUrlService cIdUrlService,
			[NotNull] IDialogService dialogService,
			[NotNull] IGuiSettings<BrokerOAuthSettingsSection> brokerOAuthSettings,
			[NotNull] ISingularAsyncOperationFactory singularAsyncOperationFactory,
			[NotNull] IAskUserForReloginService askUserForReloginService,
			[NotNull] ISponsorInfoRepository sponsorInfoRepository,
			[NotNull] IOAuthBrowserService oAuthBrowserService) : base(createLiveAccountSettings, brokerOAuthSettings)
		{
			_navigationService = navigationService;
			_browserService = browserService;
			_createLiveAccountSettings = createLiveAccountSettings;
			_analyticService = analyticService;
			_buildConfiguration = buildConfiguration;
			_requestOneTimeAuthTokenService = requestOneTimeAuthTokenService;
			_addParametersToUrlServiceIfNeeded = addParametersToUrlServiceIfNeeded;
			_cIdUrlService = cIdUrlService;
			_dialogService = dialogService;
			_brokerOAuthSettings = brokerOAuthSettings;
			_askUserForReloginService = askUserForReloginService;
			_sponsorInfoRepository = sponsorInfoRepository;
			_oAuthBrowserService = oAuthBrowserService;

			_showOpenLiveAccountPageOperation =
				singularAsyncOperationFactory.Create(nameof(OpenLiveAccountPageService),
					ShowOpenLiveAccountPageAsync);
		}

		public void ShowOpenLiveAccountPage()
		{
			// Does not await the flow; its dialogs, navigation and browser calls happen inside the
			// operation.
			_showOpenLiveAccountPageOperation.Start();
		}

		/// <summary>
		/// Example with OAuth off: settings ready with method ExternalUrl give true, method AppForm
		/// gives false, and settings not yet ready give false.
		/// </summary>
		public bool CreateAccountTabOpensWebPage
		{
			get
			{
				if (_buildConfiguration.IsBrokerOAuthEnabled)
				{
					return true;
				}

				if (_createLiveAccountSettings?.IsReady == true && _createLiveAccountSettings.Section != null)
				{
					return _createLiveAccountSettings.Section.LiveAccountCreationMethod ==
					       AccountCreationMethod.ExternalUrl;
				}

				return false;
			}
		}

		public bool IsLiveAccountCreationAllowed
		{
			get
			{
				if (_buildConfiguration.IsBrokerOAuthEnabled)
				{
					// HasChars requires the URL to have characters, so a ready section without a
					// creation page URL disallows creation.
					return _brokerOAuthSettings.IsReady && _brokerOAuthSettings.Section.LiveAccountCreationPageUrl.HasChars();
				}

				if (_createLiveAccountSettings?.IsReady == true && _createLiveAccountSettings.Section != null)
				{
					return _createLiveAccountSettings.Section.AllowCreationOfAdditionalLiveAccounts;
				}

				return false;
			}
		}

		private async Task ShowOpenLiveAccountPageAsync(IPublicCancellationToken cancellationToken)
		{
			if (_buildConfiguration.IsBrokerOAuthEnabled)
			{
				await ShowBrokerOAuthWebView(cancellationToken);
				return;
			}

			// A referral link takes priority over the broker's creation settings and opens without
			// waiting for those settings to be ready.
			if (_sponsorInfoRepository.SponsorInfo?.BrokerReferralLink.HasChars() == true)
			{
				await _browserService.OpenExternalBrowser(
					_sponsorInfoRepository.SponsorInfo.BrokerReferralLink);
				return;
			}

			// Waits for the live-account settings only at this point, because the OAuth and
			// referral branches above do not read them.
			await _createLiveAccountSettings.ReadyAsync(cancellationToken);

			if (_createLiveAccountSettings.Section.AllowCreationOfAdditionalLiveAccounts == false)
			{
				await _dialogService.ShowMessageBoxAsync(MobileStrings.Warning,
					MobileStrings.CannotCreateLiveAccountContactBroker,
					MobileStrings.OK, cancellationToken);
				return;
			}

			await HandleCaseWithNotAuthBrokerAndNoReferralLink(cancellationToken);
		}

		/// <summary>
		/// AppForm pushes the in-app creation page and tracks the window-opened event. ExternalUrl
		/// opens the configured URL, and any other method throws ArgumentOutOfRangeException.
		/// </summary>
		private async Task HandleCaseWithNotAuthBrokerAndNoReferralLink(IPublicCancellationToken cancellationToken)
		{
			switch (_createLiveAccountSettings.Section.LiveAccountCreationMethod)
			{
				case AccountCreationMethod.AppForm:
					_navigationService.Push<CreateLiveAccountViewModel>();
					_analyticService.Track(new AccountWindowOpenedAnalyticEvent());
					break;
				case AccountCreationMethod.ExternalUrl:
					{
						var url = _createLiveAccountSettings.Section.CreateAccountUrl;
						// With no configured URL, the ExternalUrl case opens nothing.
						if (url != null)
						{
							// The token from RequestIfNeeded is added to the URL together with
							// theme parameters before the URL is opened.
							var token = await _requestOneTimeAuthTokenService.RequestIfNeeded(cancellationToken);
							url = _addParametersToUrlServiceIfNeeded.AddAuthTokenAndThemeParameters(url, token);
							// Web-view sign-in takes precedence and passes the finish-URL
							// substring. Otherwise the build's browser behavior chooses the
							// internal browser, with no finish substring, or the external browser.
							if (_buildConfiguration.IsWebViewSignInEnabled)
							{
								_browserService.OpenBrowser(url, MobileStrings.CreateAccount,
									_buildConfiguration.WebViewSignInFinishUrlSubstring);
							}
							else if (_buildConfiguration.LiveAccountCreationBrowserBehavior ==
							         AccountCreationBrowserBehavior.InternalBrowser)
							{
								_browserService.OpenBrowser(url, MobileStrings.CreateAccount,
									null);
							}
							else
							{
								await _browserService.OpenExternalBrowser(url);
							}
						}
						break;
					}
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Requests the OAuth create-account URL and branches on the result. Success opens the
		/// OAuth browser with the sign-in finish substring, an unauthorized user gets the relogin
		/// dialog, and any other failure shows a generic error message.
		/// </summary>
		private async Task ShowBrokerOAuthWebView(IPublicCancellationToken token)
		{
			var createAccountUrlResult = await _cIdUrlService.GetOAuthCreateLiveAccountUrl(token);
			if (createAccountUrlResult.Succeed)
			{
				_oAuthBrowserService.OpenBrowser(createAccountUrlResult.Url.NotNull(), MobileStrings.CreateAccount,
					_buildConfiguration.OAuthSignInFinishUrlSubstring);
			}
			else if (createAccountUrlResult?.Error == GetOAuthUrlActionError.UserIsNotAuthorized)
			{
				await _askUserForReloginService.ShowDialogAndLogOutIfNeededAsync(token);
			}
			else
			{
				await _dialogService.ShowMessageBoxAsync(MobileStrings.Error,
					MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker,
					MobileStrings.OK, token);
			}
		}

		public override void Dispose()
		{
			// Disposes the operation this service created, then the base.
			_showOpenLiveAccountPageOperation.Dispose();
			base.Dispose();
		}
	}
}
