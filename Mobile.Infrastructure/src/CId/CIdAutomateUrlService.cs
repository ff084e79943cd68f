/*
 * Builds Automate web URLs (base, search, and base pointing at one algorithm) from the build
 * configuration and adds query parameters for the stored auth token, theme, platform, language,
 * proxy, port and current trader account. Each public getter passes a configured URL and its kind
 * to FormatAutomateUrl. That method returns an error result when the URL is blank or no persisted
 * auth token exists, and otherwise returns the composed URL. Base-kind URLs also get an accountId
 * built from the current trader account, and builds with test tools enabled also get a debugMode
 * parameter.
 */
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Application.Themes;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Configurations;
using Mobile.Domain.Connection;
using Mobile.Domain.Localization;
using Mobile.Domain.User;
using Mobile.Infrastructure.Server.Connection.CId.Authentication;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.CId
{
    [Export(InstanceKind.DefaultTransient, typeof(ICIdAutomateUrlService))]
    public sealed class CIdAutomateUrlService : ReadyStatusWrapper, ICIdAutomateUrlService
    {
        /// <summary>
        /// Written to only by GetAutomateBaseUrlWithAlgoId, when the configured base URL lacks the
        /// expected path segment.
        /// </summary>
        private readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CIdAutomateUrlService));

        private readonly IAddParametersToUrlServiceIfNeeded _addParametersToUrlServiceIfNeeded;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly ICIdLoginPersistenceService _cIdLoginPersistenceService;
        private readonly ICurrentCultureService _cultureService;
        private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
        private readonly ICIdCurrentProxyInfoProvider _icIdCurrentProxyInfoProvider;
        private readonly ILanguageRepository _languageRepository;
        private readonly IPlatformKindProvider _platformKindProvider;
        private readonly IThemeProvider _themeProvider;

        /// <summary>
        /// Sent as the debugMode parameter value only when the build configuration's ShowTestTools
        /// is true.
        /// </summary>
        public const string DebugModeValue = "rHwUNPAyFV";
        /// <summary>
        /// Tells FormatAutomateUrl whether to append accountId; only BaseUrl does, so the search
        /// URL never carries it.
        /// </summary>
        private enum AutomateUrlType
        {
            BaseUrl,
            SearchUrl
        }

        public CIdAutomateUrlService(
            IBuildConfiguration buildConfiguration,
            IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded,
            ICIdLoggedInUserService cIdLoggedInUserService,
            IThemeProvider themeProvider,
            IPlatformKindProvider platformKindProvider,
            ICurrentTraderAccountProvider currentTraderAccountProvider,
            ICIdLoginPersistenceService cIdLoginPersistenceService,
            ICIdCurrentProxyInfoProvider icIdCurrentProxyInfoProvider,
            ICurrentCultureService cultureService,
            ILanguageRepository languageRepository)
            : base(currentTraderAccountProvider)
        {
            ThreadAssert.IsMain();

            _buildConfiguration = buildConfiguration;
            _addParametersToUrlServiceIfNeeded = addParametersToUrlServiceIfNeeded;
            _cIdLoggedInUserService = cIdLoggedInUserService;
            _themeProvider = themeProvider;
            _platformKindProvider = platformKindProvider;
            _currentTraderAccountProvider = currentTraderAccountProvider;
            _cIdLoginPersistenceService = cIdLoginPersistenceService;
            _icIdCurrentProxyInfoProvider = icIdCurrentProxyInfoProvider;
            _cultureService = cultureService;
            _languageRepository = languageRepository;
        }

        public GetUrlActionResult GetAutomateBaseUrl()
        {
            return FormatAutomateUrl(_buildConfiguration.AutomateBaseUrl, AutomateUrlType.BaseUrl);
        }

        public GetUrlActionResult GetAutomateSearchUrl()
        {
            return FormatAutomateUrl(_buildConfiguration.AutomateSearchUrl, AutomateUrlType.SearchUrl);
        }

        public GetUrlActionResult GetAutomateBaseUrlWithAlgoId(long algorithmId)
        {
            // An empty configured URL is forwarded as an empty string so FormatAutomateUrl reports
            // missingUrl, instead of this method building an algo URL from nothing.
            if (!_buildConfiguration.AutomateBaseUrl.HasChars())
            {
                return FormatAutomateUrl(string.Empty, AutomateUrlType.BaseUrl);
            }

            string controlPanelString = "control-panel";
            // The check is case-sensitive, so a URL containing the segment only in other casing is
            // treated as malformed and yields missingUrl.
            if (!_buildConfiguration.AutomateBaseUrl.Contains(controlPanelString))
            {
                _logger.DevError($"Url has unexpected format, it doesn't contain {controlPanelString}. Url: {_buildConfiguration.AutomateBaseUrl}");
                return FormatAutomateUrl(string.Empty, AutomateUrlType.BaseUrl);
            }

            // Replace swaps every occurrence of the segment: a base URL ending in
            // "/control-panel?x=1" with algorithmId 42 becomes one ending in "/algo/42?x=1".
            string urlWithCopyInvestAlgoId = _buildConfiguration.AutomateBaseUrl.Replace(controlPanelString, $"algo/{algorithmId}");

            return FormatAutomateUrl(urlWithCopyInvestAlgoId, AutomateUrlType.BaseUrl);
        }

        private GetUrlActionResult FormatAutomateUrl(string baseUrl, AutomateUrlType type)
        {
            // Checked before the token lookup, so a missing URL is reported as missingUrl even
            // when no token is stored.
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                return new GetUrlActionResult(GetUrlActionError.missingUrl);
            }

            // Without a persisted token no URL is produced, and the caller gets notGotAuthToken.
            if (!_cIdLoginPersistenceService.TryGetAuthToken(out string? authToken))
            {
                return new GetUrlActionResult(GetUrlActionError.notGotAuthToken);
            }

            // Starts from the logged-in user's preferred language, which is null when no user is
            // logged in; a current culture known to the repository overrides it with that
            // language's two-letter code.
            string? preferredLanguage = _cIdLoggedInUserService.LoggedInUser?.PreferredLanguage;
            if (_languageRepository.TryGetLanguageByCultureName(_cultureService.GetCurrentCultureName(), out ILanguage? language))
            {
                preferredLanguage = language.TwoLetterCode;
            }

            // lang and pellaroTraderAccountId can be null here, when no language is resolved or no
            // trader account is current.
            string url = _addParametersToUrlServiceIfNeeded.AddParameters(
                baseUrl,
                ("authToken", authToken),
                ("theme", _themeProvider.MainThreadTheme.ToAnalyticString()),
                ("platform", _platformKindProvider.GetStringForAutomateRequest()),
                ("lang", preferredLanguage),
                ("proxy", _icIdCurrentProxyInfoProvider.CurrentProxyName),
                ("port", _icIdCurrentProxyInfoProvider.CurrentProxyPort.ToString()),
                ("pellaroTraderAccountId", _currentTraderAccountProvider.CurrentTraderAccount?.PellaroTraderAccountId.ToString()));

            // Applies to both GetAutomateBaseUrl and GetAutomateBaseUrlWithAlgoId, because both
            // pass BaseUrl.
            if (type == AutomateUrlType.BaseUrl)
            {
                url = _addParametersToUrlServiceIfNeeded.AddParameters(
                    url,
                    ("accountId", GetAutomateAccountId()));
            }

            if (_buildConfiguration.ShowTestTools)
            {
                url = _addParametersToUrlServiceIfNeeded.AddParameters(
                    url,
                    ("debugMode", DebugModeValue));
            }

            return new GetUrlActionResult(url.NotNull());
        }

        /// <summary>
        /// Joins login and plant with a hyphen, e.g. TraderLogin 1001 and PlantId 7 give "1001-7";
        /// with no current trader account it returns an empty string.
        /// </summary>
        private string GetAutomateAccountId()
        {
            ICIdTraderAccount? traderAccount = _currentTraderAccountProvider.CurrentTraderAccount;
            if (traderAccount is null)
            {
                return string.Empty;
            }

            string automateAccountId = $"{traderAccount.TraderLogin}-{traderAccount.PlantId}";
            return automateAccountId;
        }
    }
}
