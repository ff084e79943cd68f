/*
 * Builds invite web URLs for the settings, partners and dashboard pages under the configured SSO
 * site, each authenticated by a one-time token fetched from the server. Each public getter appends
 * a fixed path to HomeUrl and hands it to FormatInviteUrl. That method waits until the
 * communicator is ready, requests a fresh one-time auth token, and returns notGotAuthToken if the
 * request fails. Otherwise it appends the token, theme, platform, preferred language and trader
 * account id as query parameters.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Application.Themes;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Domain.User;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.CId
{
    [Export(InstanceKind.DefaultTransient, typeof(ICIdInviteUrlService))]
    public class CIdInviteUrlService : ReadyStatusWrapper, ICIdInviteUrlService
    {
        private readonly IAddParametersToUrlServiceIfNeeded _addParametersToUrlServiceIfNeeded;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICIdPreferredLanguageProvider _cIdPreferredLanguageProvider;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly IPlatformKindProvider _platformKindProvider;
        private readonly IThemeProvider _themeProvider;

        /// <summary>
        /// Recomputed on every access from the current SSOUrl, so the fixed "app/invite/..." paths
        /// always follow a single slash: a value ending in "sso" becomes "sso/", and one already
        /// ending in "/" is left as is.
        /// </summary>
        private string HomeUrl => AddTrailingSlashIfNeeded(_buildConfiguration.SSOUrl);

        public CIdInviteUrlService(
            IBuildConfiguration buildConfiguration,
            IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded,
            IThemeProvider themeProvider,
            ICurrentTraderAccountProvider currentTraderAccountProvider,
            IPlatformKindProvider platformKindProvider,
            ICIdCommunicator cIdCommunicator,
            ICIdPreferredLanguageProvider cIdPreferredLanguageProvider)
            : base(
                  cIdCommunicator,
                  currentTraderAccountProvider)
        {
            ThreadAssert.IsMain();

            _buildConfiguration = buildConfiguration;
            _addParametersToUrlServiceIfNeeded = addParametersToUrlServiceIfNeeded;
            _themeProvider = themeProvider;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _platformKindProvider = platformKindProvider;
            _cIdCommunicator = cIdCommunicator;
            _cIdPreferredLanguageProvider = cIdPreferredLanguageProvider;
        }

        public Task<GetUrlActionResult> GetInviteSettingsUrl(IPublicCancellationToken cancellationToken)
        {
            return FormatInviteUrl(HomeUrl + "app/invite/settings", cancellationToken);
        }

        public Task<GetUrlActionResult> GetInvitePartnerUrl(IPublicCancellationToken cancellationToken)
        {
            return FormatInviteUrl(HomeUrl + "app/invite/partners", cancellationToken);
        }

        public Task<GetUrlActionResult> GetInvitedTradersUrl(IPublicCancellationToken cancellationToken)
        {
            return FormatInviteUrl(HomeUrl + "app/invite/dashboard", cancellationToken);
        }

        private static string AddTrailingSlashIfNeeded(string url)
        {
            // The emptiness test runs first so url[^1] is never read on an empty string; an empty
            // value comes back as "/".
            if (url.IsNullOrEmpty()
                || url[^1] != '/')
            {
                url += "/";
            }

            return url;
        }

        private async Task<GetUrlActionResult> FormatInviteUrl(string baseUrl, IPublicCancellationToken cancellationToken)
        {
            // With current callers this never fires, since each passes a non-empty path appended
            // to HomeUrl; it only matters for a blank input.
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                return new GetUrlActionResult(GetUrlActionError.missingUrl);
            }

            // Waits for the communicator before the token request, and both awaits honour the same
            // cancellation token, so cancelling ends the call at either step.
            await _cIdCommunicator.ReadyAsync(cancellationToken);

            // Unlike the Automate service's persisted token, a new one-time token is requested on
            // every call.
            RequestResult<ProtoCIDGetOneTimeAuthTokenRes> resultOneTimeAuthToken = await _cIdCommunicator.SendRequestAsTask<ProtoCIDGetOneTimeAuthTokenRes>(new ProtoCIDGetOneTimeAuthTokenReq(), cancellationToken);
            if (!resultOneTimeAuthToken.Succeed)
            {
                return new GetUrlActionResult(GetUrlActionError.notGotAuthToken);
            }

            // The response is only read after Succeed is true, and NotNull asserts it is present.
            string oneTimeAuthToken = resultOneTimeAuthToken.Response.NotNull().OneTimeAuthToken;

            // Unlike the Automate URLs, these carry no proxy, port or accountId parameters, and
            // lang comes from the preferred language provider rather than the current culture.
            string url = _addParametersToUrlServiceIfNeeded.AddParameters(
                baseUrl,
                ("oneTimeAuthToken", oneTimeAuthToken),
                ("theme", _themeProvider.MainThreadTheme.ToAnalyticString()),
                ("platform", _platformKindProvider.GetStringForAutomateRequest()),
                ("lang", _cIdPreferredLanguageProvider.PreferredLanguage),
                ("pellaroTraderAccountId", _currentTraderAccountProvider.CurrentTraderAccount?.PellaroTraderAccountId.ToString()));

            return new GetUrlActionResult(url.NotNull());
        }
    }
}
