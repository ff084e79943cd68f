/*
 * Reports which account-creation options the broker's OAuth setup allows, and starts account
 * creation through an OAuth URL opened in the in-app browser service. The demo flags read the
 * broker OAuth GUI settings section and stay false until those settings are ready. Live
 * availability and CreateAccountByOAuthLink both ask the CId OAuth URL service for a URL. A
 * NeedRelogin error sends the user to the relogin dialog instead of continuing.
 */
namespace Mobile.ViewModels.CreateAccount
{
	using System;
	using System.Threading.Tasks;
	using Core.BrokerConfiguration;
	using Core.Container.Attributes;
	using Core.GuiSettings.Model;
	using Core.GuiSettings.Model.AccountCreation;
	using Core.Tools.Cancellation;
	using Core.Tools.Extensions;
	using Domain.Application.Configuration;
	using Domain.Application.Ready;
	using Domain.CId.Configurations;
	using Domain.GuiSettings;
	using LocalizedStrings;
	using Services.Browser;
	using Services.Dialogs;

	[Export(typeof(ICreateCrossBrokerAccountOAuthService), InstanceKind.InstancePerScope)]
	public class CreateCrossBrokerAccountOAuthService : ReadyStatusWrapper, ICreateCrossBrokerAccountOAuthService
	{
		private readonly IAskUserForReloginService _askUserForReloginService;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly ICIdOAuthUrlService _cIdOAuthUrlService;
		private readonly IDialogService _dialogService;
		private readonly IGuiSettings<BrokerOAuthSettingsSection> _oAuthSettings;
		private readonly IOAuthBrowserService _oAuthBrowserService;

		public CreateCrossBrokerAccountOAuthService(IGuiSettings<BrokerOAuthSettingsSection> oAuthSettings,
													ICIdOAuthUrlService cIdOAuthUrlService,
													IAskUserForReloginService askUserForReloginService,
													IDialogService dialogService,
													IOAuthBrowserService oAuthBrowserService,
													IBuildConfiguration buildConfiguration)
			: base(oAuthSettings, cIdOAuthUrlService)
		{
			_oAuthSettings = oAuthSettings;
			_cIdOAuthUrlService = cIdOAuthUrlService;
			_askUserForReloginService = askUserForReloginService;
			_dialogService = dialogService;
			_oAuthBrowserService = oAuthBrowserService;
			_buildConfiguration = buildConfiguration;
		}

		/// <summary>
		/// A ready source with a missing section yields false through the null fallback.
		/// </summary>
		public bool IsDemoAccountCreationAllowed => _oAuthSettings?.IsReady == true && (_oAuthSettings.Section?.AllowCreationOfAdditionalDemoAccountsInBrokerOAuth ?? false);

		public bool IsDemoAccountInAppCreationAllowed =>
			_oAuthSettings?.IsReady == true && _oAuthSettings.Section?.AdditionalDemoAccountCreationMethod == AccountCreationMethod.InApp;

		public async Task<bool> GetIsLiveAccountCreationAllowedAsync(IPublicCancellationToken cancellationToken)
		{
			// Returns false without requesting a URL while the URL service is not ready.
			if (!_cIdOAuthUrlService.IsReady)
				return false;

			GetOAuthUrlActionResult createAccountOAuthUrlResult = await _cIdOAuthUrlService.GetOAuthCreateLiveAccountUrl(cancellationToken);

			// A relogin request shows the dialog, which may log the user out, and still reports
			// creation as unavailable.
			if (createAccountOAuthUrlResult.Error == GetOAuthUrlActionError.NeedRelogin)
			{
				await _askUserForReloginService.ShowDialogAndLogOutIfNeededAsync(cancellationToken);

				return false;
			}

			// Success alone is not enough; the returned URL must also contain characters.
			return createAccountOAuthUrlResult.Succeed && createAccountOAuthUrlResult.Url.HasChars();
		}

		public async Task CreateAccountByOAuthLink(AccountCreationType accountType, IPublicCancellationToken cancellationToken)
		{
			// Only Demo and Live are handled; any other value throws before a URL is requested.
			GetOAuthUrlActionResult result = accountType switch
			{
				AccountCreationType.Demo => await _cIdOAuthUrlService.GetOAuthCreateDemoAccountUrl(cancellationToken),
				AccountCreationType.Live => await _cIdOAuthUrlService.GetOAuthCreateLiveAccountUrl(cancellationToken),
				_ => throw new ArgumentOutOfRangeException(nameof(accountType), accountType, null),
			};

			if (result.Succeed)
			{
				_oAuthBrowserService.OpenBrowser(result.Url.NotNull(), MobileStrings.CreateAccount, _buildConfiguration.OAuthSignInFinishUrlSubstring);
				return;
			}

			// On failure, NeedRelogin goes to the relogin flow; every other error falls through to
			// a generic message box.
			if (result is
			    {
				    Error: GetOAuthUrlActionError.NeedRelogin	
			    })
			{
				await _askUserForReloginService.ShowDialogAndLogOutIfNeededAsync(cancellationToken);
				return;
			}

			await _dialogService.ShowMessageBoxAsync(MobileStrings.Error,
			                                         MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker,
			                                         MobileStrings.OK,
			                                         cancellationToken);
		}
	}
}
