/*
 * Helpers for opening funds management outside the app. Each helper takes a delegate that fetches
 * a URL with the caller's token. On success the URL goes either to the system browser or to the
 * OAuth browser, with a title chosen from the action. On failure the user sees a generic error
 * dialog, except that for OAuth URLs an invalid refresh token leads to the relogin dialog instead.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Extensions;
using Mobile.Domain.Services.App;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Services.Navigation
{
    [Export(InstanceKind.Transient, typeof(IOpenFundsManagementInExternalBrowserService))]
    public sealed partial class OpenFundsManagementInExternalBrowserService : IOpenFundsManagementInExternalBrowserService
    {
        private readonly IAskUserForReloginService _askUserForReloginService;
        private readonly IBrowserService _browserService;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdOAuthUrlService _cIdOAuthUrlService;
        private readonly ICIdUrlService _cIdUrlService;
        private readonly IDialogService _dialogService;
        private readonly IFundsManagementActionCalculator _fundsManagementActionCalculator;
        private readonly IOAuthBrowserService _oAuthBrowserService;
        private readonly Mobile.Domain.Social.ISponsorInfoRepository _sponsorInfoRepository;

        public OpenFundsManagementInExternalBrowserService(IBrowserService browserService,
                                                           IBuildConfiguration buildConfiguration,
                                                           IFundsManagementActionCalculator fundsManagementActionCalculator,
                                                           ICIdUrlService cIdUrlService,
                                                           ICIdOAuthUrlService cIdOAuthUrlService,
                                                           IDialogService dialogService,
                                                           IAskUserForReloginService askUserForReloginService,
                                                           Mobile.Domain.Social.ISponsorInfoRepository sponsorInfoRepository,
                                                           IOAuthBrowserService oAuthBrowserService)
        {
            _browserService = browserService;
            _buildConfiguration = buildConfiguration;
            _fundsManagementActionCalculator = fundsManagementActionCalculator;
            _cIdUrlService = cIdUrlService;
            _cIdOAuthUrlService = cIdOAuthUrlService;
            _dialogService = dialogService;
            _askUserForReloginService = askUserForReloginService;
            _sponsorInfoRepository = sponsorInfoRepository;
            _oAuthBrowserService = oAuthBrowserService;
        }

        /// <summary>
        /// Thin wrapper over the browser service with no failure handling or error dialog, unlike
        /// TryOpenUrl.
        /// </summary>
        private async Task OpenUrlInExternalBrowser(string url)
        {
            await _browserService.OpenExternalBrowser(url);
        }

        /// <summary>
        /// The delegate receives the token. The log records whether the token was already
        /// cancelled, but the fetch runs either way. A failed result is logged and answered with
        /// the error dialog rather than an exception.
        /// </summary>
        private async Task TryOpenUrl(Func<IPublicCancellationToken, Task<GetUrlActionResult>> getUrlTask, IPublicCancellationToken token)
        {
            _logger.Info($"Try open funds management application. Cancelled: {token.IsCanceled}");
            var result = await getUrlTask(token);
            _logger.Info("Get funds management application url result: {0}", result.Succeed);
            if (result.Succeed)
            {
                var url = result.Url.NotNull();
                await _browserService.OpenExternalBrowser(url);
            }
            else
            {
                _logger.Info("Can not open funds management application. Please, check GUI settings in cBroker");
                await ShowErrorDialog(token);
            }
        }

        /// <summary>
        /// Same flow as TryOpenUrl but for OAuth: the title depends on the action, and the
        /// build-configured sign-in finish substring is passed to the OAuth browser together with
        /// the URL.
        /// </summary>
        private async Task TryOpenOAuthUrl(Func<IPublicCancellationToken, Task<GetOAuthUrlActionResult>> getUrl, FundsManagementAction fundsManagementAction, IPublicCancellationToken token)
        {
            var urlResult = await getUrl(token);
            if (urlResult.Succeed)
            {
                var url = urlResult.Url.NotNull();
                var title = GetTitleForBrokerOAuth(fundsManagementAction);
                // OpenBrowser is not awaited, so the method returns right after the call.
                _oAuthBrowserService.OpenBrowser(url, title, _buildConfiguration.OAuthSignInFinishUrlSubstring);
            }
            else
            {
                // An invalid refresh token leads to the relogin dialog, which may log the user
                // out, and no error dialog is shown; every other error falls through to the
                // generic dialog.
                if (urlResult?.Error == GetOAuthUrlActionError.InvalidRefreshToken)
                {
                    await _askUserForReloginService.ShowDialogAndLogOutIfNeededAsync(token);
                    return;
                }
                _logger.Info("Can not open funds management application. Please, check GUI settings in cBroker");
                await ShowErrorDialog(token);
            }
        }

        /// <summary>
        /// Demo and live variants share one title. Only the four broker OAuth actions are accepted;
        /// any other action throws ArgumentOutOfRangeException carrying the value.
        /// </summary>
        private static string GetTitleForBrokerOAuth(FundsManagementAction fundsManagementAction)
        {
            switch (fundsManagementAction)
            {
                case FundsManagementAction.OpenDemoWithdrawalBrokerOAuth:
                case FundsManagementAction.OpenLiveWithdrawalBrokerOAuth:
                    return MobileStrings.WithdrawalAppTitle;
                case FundsManagementAction.OpenDemoDepositBrokerOAuth:
                case FundsManagementAction.OpenLiveDepositBrokerOAuth:
                    return MobileStrings.DepositAppTitle;
                default:
                    throw new ArgumentOutOfRangeException(nameof(fundsManagementAction), fundsManagementAction, null);
            }
        }

        /// <summary>
        /// Shows a localized error box with a single OK button and awaits it with the caller's
        /// token.
        /// </summary>
        private async Task ShowErrorDialog(IPublicCancellationToken token)
        {
            await _dialogService.ShowMessageBoxAsync(
                MobileStrings.Error,
                MobileStrings.SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker,
                MobileStrings.OK,
                token);
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(OpenFundsManagementInExternalBrowserService));
    }
}
