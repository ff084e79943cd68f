/*
 * Builds the web addresses the app opens for account pages and for funds deposit and withdrawal,
 * and returns each one wrapped in a GetUrlActionResult. The credentials, profile, sessions and
 * notifications pages share one path. It asks the CId communicator for a session id and then for a
 * one-time auth token, and puts both in a query string on the SSO base address, together with
 * theme, platform, an optional trader account id and an optional preferred language. The four
 * funds methods do not use tokens. They wait for the funds-management GUI settings section and
 * return a configured address unchanged. A failed server request or a missing funds address gives
 * a result carrying GetUrlActionError.Unknown.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.GuiSettings.Model.FundsManagement;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Themes;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.User;
using Mobile.Infrastructure.Server.QualityStatistics;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.CId
{
    [Export(
        InstanceKind.Instance,
        typeof(ICIdUrlService))]
    public sealed class CIdUrlService : ICIdUrlService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        /// <summary>
        /// Supplies the funds deposit and withdrawal addresses; its Section must only be read after
        /// ReadyAsync has finished.
        /// </summary>
        private readonly IGuiSettings<Core.GuiSettings.Model.FundsManagement.FundsManagementSettingsSection> _fundsManagementSettingsSection;
        private readonly IPlatformKindProvider _platformKindProvider;
        private readonly IThemeProvider _themeProvider;

        public CIdUrlService(
            IBuildConfiguration buildConfiguration,
            IPlatformKindProvider platformKindProvider,
            IThemeProvider themeProvider,
            ICIdLoggedInUserService cIdLoggedInUserService,
            ICurrentTraderAccountProvider currentTraderAccountProvider,
            IGuiSettings<Core.GuiSettings.Model.FundsManagement.FundsManagementSettingsSection> fundsManagementSettingsSection,
            ICIdCommunicator cIdCommunicator)
        {
            // The constructor is expected to run on the main thread, and ThreadAssert.IsMain
            // checks this.
            ThreadAssert.IsMain();
            _buildConfiguration = buildConfiguration;
            _platformKindProvider = platformKindProvider;
            _themeProvider = themeProvider;
            _cIdLoggedInUserService = cIdLoggedInUserService;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _cIdCommunicator = cIdCommunicator;
            _fundsManagementSettingsSection = fundsManagementSettingsSection;
        }

        /// <summary>
        /// Recomputed on every access, so it follows the current SSOUrl. The slash lets relative
        /// paths such as "my/settings/credentials" be appended directly: "base" becomes "base/",
        /// and "base/" is left as it is.
        /// </summary>
        private string HomeUrl => AddTrailingSlashIfNeeded(_buildConfiguration.SSOUrl);

        public Task<GetUrlActionResult> GetManageCredentialsUrl(IPublicCancellationToken publicCancellationToken)
        {
            // The "product" parameter is added only when broker OAuth is disabled; the profile
            // page below uses the same rule.
            return GetUrlWithOneTimeTokenAndSessionId(HomeUrl + "my/settings/credentials", !_buildConfiguration.IsBrokerOAuthEnabled, publicCancellationToken);
        }

        public Task<GetUrlActionResult> GetManagePellaroUrl(IPublicCancellationToken publicCancellationToken)
        {
            return GetUrlWithOneTimeTokenAndSessionId(HomeUrl + "app/profile/settings", !_buildConfiguration.IsBrokerOAuthEnabled, publicCancellationToken);
        }

        public Task<GetUrlActionResult> GetManageSessionUrl(IPublicCancellationToken publicCancellationToken)
        {
            // The sessions and notifications pages always get the "product" parameter, whatever
            // the OAuth setting is.
            return GetUrlWithOneTimeTokenAndSessionId(HomeUrl + "my/settings/sessions", true, publicCancellationToken);
        }

        public Task<GetUrlActionResult> GetNotificationsUrl(IPublicCancellationToken token)
        {
            return GetUrlWithOneTimeTokenAndSessionId(HomeUrl + "my/settings/notifications", true, token);
        }

        public Task<GetUrlActionResult> GetLiveDepositUrl(IPublicCancellationToken token)
        {
            // Passing a lambda delays reading the settings until the section is ready. The
            // null-conditional operator turns a missing subsection into a null address, which
            // becomes an error result.
            return CreateDepositWithdrawalUrl(() => _fundsManagementSettingsSection.Section.DepositWireTransfer?.OpenWebPageUrl,
                token);
        }

        public Task<GetUrlActionResult> GetLiveWithdrawalUrl(IPublicCancellationToken token)
        {
            return CreateDepositWithdrawalUrl(() => _fundsManagementSettingsSection.Section.RequestWithdrawal?.Url, token);
        }

        public Task<GetUrlActionResult> GetDemoDepositUrl(IPublicCancellationToken token)
        {
            return CreateDepositWithdrawalUrl(() => _fundsManagementSettingsSection.Section.DemoDepositWithdrawal?.DepositUrl,
                token);
        }

        public Task<GetUrlActionResult> GetDemoWithdrawalUrl(IPublicCancellationToken token)
        {
            return CreateDepositWithdrawalUrl(() => _fundsManagementSettingsSection.Section.DemoDepositWithdrawal?.WithdrawalUrl,
                token);
        }

        private async Task<GetUrlActionResult> CreateDepositWithdrawalUrl(
            Func<string> getBaseUrl,
            IPublicCancellationToken cancellationToken)
        {
            // Logs whether the section was already ready before the wait, which shows whether this
            // call had to block.
            _logger.Info($"Create DepositWithdrawal link. {nameof(FundsManagementSettingsSection)} is ready: {_fundsManagementSettingsSection.IsReady}");
            await _fundsManagementSettingsSection.ReadyAsync(cancellationToken);
            _logger.Info($"{nameof(FundsManagementSettingsSection)} is ready");
            // Called only after ReadyAsync, which is why the address is passed as a Func rather
            // than as a string read up front.
            var baseUrl = getBaseUrl.Invoke();

            // A null or empty configured address gives Unknown rather than a partial link.
            if (string.IsNullOrEmpty(baseUrl))
            {
                _logger.Warn("Can't create DepositWithdrawal link: base url is absent");
                return new GetUrlActionResult(GetUrlActionError.Unknown);
            }

            _logger.Info("Return DepositWithdrawal link: {0}", baseUrl);
            // The configured address is returned exactly as configured; no token or query
            // parameters are added to funds links.
            return new GetUrlActionResult(baseUrl);
        }

        private static string AddTrailingSlashIfNeeded(string url)
        {
            // A null or empty input returns "/" because concatenating null with "/" yields "/".
            // Only the last character is checked, so "a//" stays unchanged.
            if (url.IsNullOrEmpty() || url[url.Length - 1] != '/')
            {
                return url + "/";
            }

            return url;
        }

        private async Task<GetUrlActionResult> GetUrlWithOneTimeTokenAndSessionId(
            string baseUrl,
            bool addProductParameter,
            IPublicCancellationToken publicCancellationToken)
        {
            // Readiness is awaited before each of the two requests, not only once.
            await _cIdCommunicator.ReadyAsync(publicCancellationToken);
            // The session id is fetched first. If that fails, the method returns Unknown and the
            // token request is never sent.
            RequestResult<ProtoCHGetSessionIdRes> requestSessionIdResult =
                await _cIdCommunicator.SendRequestAsTask<ProtoCHGetSessionIdRes>(new ProtoCHGetSessionIdReq(), publicCancellationToken);
            if (!requestSessionIdResult.Succeed)
            {
                return new GetUrlActionResult(GetUrlActionError.Unknown);
            }

            await _cIdCommunicator.ReadyAsync(publicCancellationToken);
            RequestResult<ProtoCIDGetOneTimeAuthTokenRes> readTokenResult =
                await _cIdCommunicator.SendRequestAsTask<ProtoCIDGetOneTimeAuthTokenRes>(new ProtoCIDGetOneTimeAuthTokenReq(), publicCancellationToken);

            // If the token request fails, the session id already fetched is discarded and the
            // method returns Unknown.
            if (!readTokenResult.Succeed)
            {
                return new GetUrlActionResult(GetUrlActionError.Unknown);
            }

            return await CreateSuccessResult(
                requestSessionIdResult.Response.SessionId, readTokenResult.Response.OneTimeAuthToken, baseUrl, addProductParameter, publicCancellationToken);
        }

        private async Task<GetUrlActionResult> CreateSuccessResult(
            string sessionId,
            string oneTimeToken,
            string baseUrl,
            bool addProductParameter,
            IPublicCancellationToken publicCancellationToken)
        {
            // Parameters are added in this order: optional product, oneTimeAuthToken, sessionId,
            // theme, platform, then the optional pellaroTraderAccountId and lang.
            var queryString = new QueryStringBuilder();
            if (addProductParameter)
            {
                queryString.Add("product", "mobile");
            }

            // Only sessionId is passed through Uri.EscapeDataString before it is added; the other
            // values are passed to the builder as they are.
            queryString.Add("oneTimeAuthToken", oneTimeToken)
                .Add("sessionId", Uri.EscapeDataString(sessionId))
                .Add("theme", _themeProvider.MainThreadTheme.ToUrlParameterString())
                .Add("platform", _platformKindProvider.GetStringForAutomateRequest());

            // Waits for the account provider before reading it. With no current account, or an
            // account without an id, the pellaroTraderAccountId parameter is left out.
            await _currentTraderAccountProvider.ReadyAsync(publicCancellationToken);
            var traderAccountId = _currentTraderAccountProvider.CurrentTraderAccount?.PellaroTraderAccountId;
            if (traderAccountId.HasValue)
            {
                queryString.Add("pellaroTraderAccountId", traderAccountId.ToString());
            }

            // Both the logged-in user and the preferred language may be null; in either case
            // "lang" is left out.
            var pellaRo = _cIdLoggedInUserService.LoggedInUser;
            var culture = pellaRo?.PreferredLanguage;
            if (culture != null)
            {
                queryString.Add("lang", culture);
            }

            // The builder's ToString supplies the query text, which is placed after a single "?".
            return new GetUrlActionResult(string.Format("{0}?{1}", baseUrl, queryString));
        }

        /// <summary>
        /// One static logger is shared by all instances and is also used by the funds-link path.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CIdUrlService));
    }
}
