/*
 * Opens the page where the user manages their credentials. With broker OAuth enabled, it requests
 * an OAuth address and opens it in the OAuth browser with the sign-in finish substring; an invalid
 * access token leads to the relogin dialog, and any other failure shows an error box. Without
 * OAuth, it requests an address from the CId service, opens it in the plain browser, and does
 * nothing on failure. One private cancellation token covers every request and dialog and is
 * cancelled on Dispose. The command is disabled only when OAuth is on, the settings are ready and
 * the credentials page address is empty.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;
using Mobile.ViewModels.Builders.Commands.Async;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;
using System.Threading.Tasks;
using Mobile.LocalizedStrings;
using Core.GuiSettings.Model;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Commands.ManageAccount
{
    public sealed class ManageCredentialsCommand : AsyncMobileCommandBase, IManageAccountCommand
    {
        private readonly IAskUserForReloginService _askUserForReloginService;
        private readonly IGuiSettings<BrokerOAuthSettingsSection> _brokerOAuthSettingsSection;
        private readonly IBrowserService _browserService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdOAuthUrlService _cIdOAuthUrlService;
        private readonly ICIdUrlService _cIdUrlService;
        private readonly IDialogService _dialogService;
        private readonly IOAuthBrowserService _oAuthBrowserService;
        private readonly IPrivateCancellationToken _privateCancellationToken;

        public ManageCredentialsCommand(ICIdOAuthUrlService cIdOAuthUrlService,
            ICIdUrlService cIdUrlService,
            IBrowserService browserService,
            IBuildConfiguration buildConfiguration,
            IGuiSettings<BrokerOAuthSettingsSection> brokerOAuthSettingsSection,
            IDialogService dialogService,
            IAskUserForReloginService askUserForReloginService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IOAuthBrowserService oAuthBrowserService)
            : base(true)
        {
            _cIdOAuthUrlService = cIdOAuthUrlService;
            _cIdUrlService = cIdUrlService;
            _browserService = browserService;
            _buildConfiguration = buildConfiguration;
            _brokerOAuthSettingsSection = brokerOAuthSettingsSection;
            _dialogService = dialogService;
            _askUserForReloginService = askUserForReloginService;
            _oAuthBrowserService = oAuthBrowserService;
            // One token per command instance; Dispose cancels it, which reaches every pending
            // request and dialog that received PublicToken.
            _privateCancellationToken = privateCancellationTokenFactory.Create();

            // Re-raises CanExecuteChanged when the settings become ready, because the disabled
            // state depends on IsReady; Dispose removes this subscription.
            _brokerOAuthSettingsSection.IsReadyChanged += OnGuiSettingsIsReadyChanged;
        }

        private void OnGuiSettingsIsReadyChanged()
        {
            RaiseCanExecuteChanged();
        }

        protected override async Task ExecuteForMainThread()
        {
            await ManageCredentialsAsync().HandleCancellation();
        }

        private async Task ManageCredentialsAsync()
        {
            if (_buildConfiguration.IsBrokerOAuthEnabled)
            {
                await ManageOAuthCredentialsAsync();
            }
            else
            {
                var getUrlActionResult = await _cIdUrlService.GetManageCredentialsUrl(_privateCancellationToken.PublicToken);

                // A null result or a failed one shows nothing to the user.
                if (getUrlActionResult?.Succeed == true)
                {
                    _browserService.OpenBrowser(getUrlActionResult.Url.NotNull(), MobileStrings.Credentials);
                }
            }
        }

        private async Task ManageOAuthCredentialsAsync()
        {
            var getOAuthUrlActionResult = await _cIdOAuthUrlService.GetOAuthManageCredentialsUrl(_privateCancellationToken.PublicToken);

            if (getOAuthUrlActionResult.Succeed)
            {
                var oAuthSignInFinishUrlSubstring = _buildConfiguration.OAuthSignInFinishUrlSubstring;

                _oAuthBrowserService.OpenBrowser(getOAuthUrlActionResult.Url.NotNull(), MobileStrings.Credentials, oAuthSignInFinishUrlSubstring);
            }
            else if (getOAuthUrlActionResult?.Error == GetOAuthUrlActionError.AccessTokenIsInvalid)
            {
                await _askUserForReloginService.ShowDialogAndLogOutIfNeededAsync(_privateCancellationToken.PublicToken);
            }
            else
            {
                // Every other OAuth failure shows the generic error box.
                await _dialogService.ShowMessageBoxAsync(MobileStrings.Error, MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker,
                    MobileStrings.OK, _privateCancellationToken.PublicToken);
            }
        }

        protected override bool CanExecuteForMainThread()
        {
            if (!_buildConfiguration.IsBrokerOAuthEnabled)
                return true;

            // Example: with OAuth on, settings ready and an empty CredentialsChangingPageUrl, this
            // returns false. When the settings are not ready yet it returns true, and the ready
            // event triggers a recheck.
            if (_brokerOAuthSettingsSection.IsReady && _brokerOAuthSettingsSection.Section.CredentialsChangingPageUrl.IsNullOrEmpty())
            {
                return false;
            }

            return true;
        }

        public override void Dispose()
        {
            // Order: unsubscribe first, then cancel pending work, then let the base dispose the
            // dispatcher.
            _brokerOAuthSettingsSection.IsReadyChanged -= OnGuiSettingsIsReadyChanged;

            _privateCancellationToken.Cancel();

            base.Dispose();
        }
    }

    /// <summary>
    /// Adds no members beyond IAsyncMobileCommand; it gives this command its own type to be
    /// requested by.
    /// </summary>
    public interface IManageAccountCommand : IAsyncMobileCommand
    {

    }
}
