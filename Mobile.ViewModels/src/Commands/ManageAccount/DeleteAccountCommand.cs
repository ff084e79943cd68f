/*
 * Asks the identity service for the account deletion URL and reacts to the outcome. On success it
 * opens the OAuth browser. If the access token is invalid it starts the relogin flow. Any other
 * error shows a generic error message box. Availability follows the build's broker OAuth flag and
 * the readiness of the broker OAuth settings section, whose readiness changes re-raise
 * CanExecuteChanged. One private cancellation token covers every request and dialog and is
 * cancelled on Dispose.
 */
using System.Threading.Tasks;
using Core.GuiSettings.Model;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Builders.Commands.Async;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Commands.ManageAccount
{
    /// <summary>
    /// Opens the broker's account deletion page in the OAuth browser. Available only with broker
    /// OAuth and, once the settings are ready, only when a deletion page is configured.
    /// </summary>
    public sealed class DeleteAccountCommand : AsyncMobileCommandBase, IDeleteAccountCommand
    {
        private readonly IAskUserForReloginService _askUserForReloginService;
        private readonly IGuiSettings<BrokerOAuthSettingsSection> _brokerOAuthSettingsSection;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdOAuthUrlService _cIdOAuthUrlService;
        private readonly IDialogService _dialogService;
        private readonly IOAuthBrowserService _oAuthBrowserService;
        /// <summary>
        /// Created once per command and shared by all executions, so one Dispose cancels whatever
        /// URL request, relogin or dialog is still running.
        /// </summary>
        private readonly IPrivateCancellationToken _privateCancellationToken;

        public DeleteAccountCommand(ICIdOAuthUrlService cIdOAuthUrlService,
            IBuildConfiguration buildConfiguration,
            IGuiSettings<BrokerOAuthSettingsSection> brokerOAuthSettingsSection,
            IDialogService dialogService,
            IAskUserForReloginService askUserForReloginService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IOAuthBrowserService oAuthBrowserService)
            : base(true)
        {
            _cIdOAuthUrlService = cIdOAuthUrlService;
            _buildConfiguration = buildConfiguration;
            _brokerOAuthSettingsSection = brokerOAuthSettingsSection;
            _dialogService = dialogService;
            _askUserForReloginService = askUserForReloginService;
            _oAuthBrowserService = oAuthBrowserService;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            // The handler is removed in Dispose; CanExecute reads IsReady, so a readiness change
            // must re-raise CanExecuteChanged.
            _brokerOAuthSettingsSection.IsReadyChanged += OnGuiSettingsIsReadyChanged;
        }

        private void OnGuiSettingsIsReadyChanged()
        {
            RaiseCanExecuteChanged();
        }

        protected override async Task ExecuteForMainThread()
        {
            // Cancellation caused by Dispose surfaces here and is passed through
            // HandleCancellation.
            await DeleteAccountAsync().HandleCancellation();
        }

        private async Task DeleteAccountAsync()
        {
            // The URL request runs under the shared token, so the command's Dispose aborts it.
            var getOAuthUrlActionResult = await _cIdOAuthUrlService.GetOAuthDeleteAccountUrl(_privateCancellationToken.PublicToken);
            if (getOAuthUrlActionResult.Succeed)
            {
                // The sign-in finish URL substring from the build configuration is passed with the
                // deletion page URL and the ManageProfile title.
                _oAuthBrowserService.OpenBrowser(getOAuthUrlActionResult.Url.NotNull(), MobileStrings.ManageProfile, _buildConfiguration.OAuthSignInFinishUrlSubstring);
            }
            else if (getOAuthUrlActionResult?.Error == GetOAuthUrlActionError.AccessTokenIsInvalid)
            {
                // An invalid access token does not count as a plain failure; the user is asked
                // about relogging in instead.
                await _askUserForReloginService.ShowDialogAndLogOutIfNeededAsync(_privateCancellationToken.PublicToken);
            }
            else
            {
                await _dialogService.ShowMessageBoxAsync(MobileStrings.Error, MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker,
                    MobileStrings.OK, _privateCancellationToken.PublicToken);
            }
        }

        /// <summary>
        /// The command is available only when broker OAuth is enabled. It stays available while the
        /// settings are not ready, because the URL cannot be checked yet.
        /// </summary>
        protected override bool CanExecuteForMainThread()
        {
            if (!_buildConfiguration.IsBrokerOAuthEnabled)
                return false;

            // Worked cases: settings not ready gives true; ready with an empty or null deletion
            // URL gives false; ready with a URL gives true.
            return !(_brokerOAuthSettingsSection.IsReady && _brokerOAuthSettingsSection.Section.AccountDeletionPageUrl.IsNullOrEmpty());
        }

        /// <summary>
        /// The event handler is unsubscribed and pending work is cancelled before the base class
        /// disposes.
        /// </summary>
        public override void Dispose()
        {
            _brokerOAuthSettingsSection.IsReadyChanged -= OnGuiSettingsIsReadyChanged;
            _privateCancellationToken.Cancel();
            base.Dispose();
        }
    }
}
