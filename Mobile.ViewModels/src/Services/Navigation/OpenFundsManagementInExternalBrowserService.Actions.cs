/*
 * Decides how a funds management request is handled. It asks the action calculator which action
 * applies, then opens a deposit or withdrawal page in the external browser, opens an OAuth page,
 * or opens nothing. Deposit and withdrawal pages first check the sponsor settings and may open the
 * sponsor's referral link instead. URL getters are passed as delegates, so a URL is only requested
 * on the path that needs it.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Services.Navigation
{
    public sealed partial class OpenFundsManagementInExternalBrowserService
    {
        /// <summary>
        /// True when the funds management action was handled here (a browser page was opened or
        /// an error was shown); false when the embedded funds management screen should open.
        /// </summary>
        public async Task<bool> TryOpenFundsManagementInExternalBrowser(AppKind appKind, object parameters, IPublicCancellationToken publicCancellationToken)
        {
            // The action depends only on the parameters and the token; appKind is used just in the
            // log line below.
            var action = await _fundsManagementActionCalculator.GetAvailableFundsManagementAction(parameters, publicCancellationToken);
            _logger.Info($"Funds management action for {appKind}: {action}");

            // Every browser and OAuth case awaits its opener before returning true, so the caller
            // gets the result only after the attempt is finished.
            switch (action)
            {
                case FundsManagementAction.OpenLiveDepositInExternalBrowser:
                    await OpenDepositOrSponsorLink(_cIdUrlService.GetLiveDepositUrl, publicCancellationToken);
                    return true;
                case FundsManagementAction.OpenDemoDepositInExternalBrowser:
                    await OpenDepositOrSponsorLink(_cIdUrlService.GetDemoDepositUrl, publicCancellationToken);
                    return true;
                case FundsManagementAction.OpenLiveWithdrawalInExternalBrowser:
                    await OpenWithdrawalOrSponsorLink(_cIdUrlService.GetLiveWithdrawalUrl, publicCancellationToken);
                    return true;
                case FundsManagementAction.OpenDemoWithdrawalInExternalBrowser:
                    await OpenWithdrawalOrSponsorLink(_cIdUrlService.GetDemoWithdrawalUrl, publicCancellationToken);
                    return true;
                // The OAuth cases skip the sponsor check and also pass the action itself to
                // TryOpenOAuthUrl.
                case FundsManagementAction.OpenLiveDepositBrokerOAuth:
                    await TryOpenOAuthUrl(_cIdOAuthUrlService.GetOAuthLiveDepositUrl, action, publicCancellationToken);
                    return true;
                case FundsManagementAction.OpenDemoDepositBrokerOAuth:
                    await TryOpenOAuthUrl(_cIdOAuthUrlService.GetOAuthDemoDepositUrl, action, publicCancellationToken);
                    return true;
                case FundsManagementAction.OpenLiveWithdrawalBrokerOAuth:
                    await TryOpenOAuthUrl(_cIdOAuthUrlService.GetOAuthLiveWithdrawalUrl, action, publicCancellationToken);
                    return true;
                case FundsManagementAction.OpenDemoWithdrawalBrokerOAuth:
                    await TryOpenOAuthUrl(_cIdOAuthUrlService.GetOAuthDemoWithdrawalUrl, action, publicCancellationToken);
                    return true;
                // None still returns true, so nothing opens: neither a browser page nor the
                // embedded screen.
                case FundsManagementAction.None:
                    return true;
                default:
                    // Embedded funds management, account activation and the fallback are shown
                    // by the embedded screen.
                    return false;
            }
        }

        /// <summary>
        /// A sponsor with a deposit redirect sends deposits to its referral link.
        /// </summary>
        private async Task OpenDepositOrSponsorLink(System.Func<IPublicCancellationToken, Task<Mobile.Domain.CId.Configurations.GetUrlActionResult>> getUrl, IPublicCancellationToken token)
        {
            // Until the sponsor repository is ready, sponsorInfo is null and the configured
            // deposit URL is used; nothing waits for the repository to become ready.
            var sponsorInfo = _sponsorInfoRepository.IsReady ? _sponsorInfoRepository.SponsorInfo : null;
            // The property pattern is false when SponsorSettings is null. A redirect flag set with
            // a link that fails HasChars also falls through to getUrl.
            if (sponsorInfo?.SponsorSettings is { DepositRedirect: true } && sponsorInfo.BrokerReferralLink.HasChars())
            {
                await OpenUrlInExternalBrowser(sponsorInfo.BrokerReferralLink);
                // Returning here leaves getUrl uncalled, so only the referral link opens.
                return;
            }

            await TryOpenUrl(getUrl, token);
        }

        /// <summary>
        /// A sponsor with a withdrawal redirect sends withdrawals to its referral link.
        /// </summary>
        private async Task OpenWithdrawalOrSponsorLink(System.Func<IPublicCancellationToken, Task<Mobile.Domain.CId.Configurations.GetUrlActionResult>> getUrl, IPublicCancellationToken token)
        {
            var sponsorInfo = _sponsorInfoRepository.IsReady ? _sponsorInfoRepository.SponsorInfo : null;
            // Only WithdrawalRedirect is checked here, so a sponsor that redirects deposits but
            // not withdrawals still withdraws through the configured URL.
            if (sponsorInfo?.SponsorSettings is { WithdrawalRedirect: true } && sponsorInfo.BrokerReferralLink.HasChars())
            {
                await OpenUrlInExternalBrowser(sponsorInfo.BrokerReferralLink);
                return;
            }

            await TryOpenUrl(getUrl, token);
        }
    }
}
