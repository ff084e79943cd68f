/*
 * Builds the initial OAuth sign-in URL from the build configuration and appends query parameters
 * for platform, language, first-login flag, theme, any UTM values and the partner id.
 * CalculateValue, an override of the ValueSource base, produces the string and returns null when
 * broker OAuth is off or no initial URL is configured. The constructor hooks the login-state, user
 * culture change, partner id, theme and UTM change events to the inherited Invalidate. Platform
 * and build configuration have no such hook.
 */
using System.Linq;
using System.Text;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Advertising;
using Mobile.Domain.Application.Themes;
using Mobile.Domain.Localization;

namespace Mobile.Infrastructure.Connection.OAuth
{
    /// <summary>
    /// Формирует ссылки, с которых ворпачивают GET-запросы после OAuth-авторизации
    /// </summary>
    [Export(typeof(IOAuthUrlValueSource))]
    public sealed class OAuthUrlValueSource : ValueSource<string>, IOAuthUrlValueSource
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdAuthenticationViewModelMementoService _cIdAuthenticationViewModelMementoService;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IPartnerIdValueSource _partnerIdValueSource;
        private readonly IPlatformKindProvider _platformKindProvider;
        /// <summary>
        /// Сервис для работы с темами.
        /// </summary>
        private readonly IThemeProvider _themeProvider;
        private readonly IUtmParametersStorage _utmParametersStorage;

        public OAuthUrlValueSource(IBuildConfiguration buildConfiguration,
            ICIdAuthenticationViewModelMementoService cIdAuthenticationViewModelMementoService,
            ICurrentCultureService currentCultureService, IPartnerIdValueSource partnerIdValueSource,
            IPlatformKindProvider platformKindProvider, IThemeProvider themeProvider,
            IUtmParametersStorage utmParametersStorage)
        {
            _buildConfiguration = buildConfiguration;
            _cIdAuthenticationViewModelMementoService = cIdAuthenticationViewModelMementoService;
            _currentCultureService = currentCultureService;
            _partnerIdValueSource = partnerIdValueSource;
            _platformKindProvider = platformKindProvider;
            _themeProvider = themeProvider;
            _utmParametersStorage = utmParametersStorage;

            // Subscribing here ties each listed input to Invalidate; a new query parameter whose
            // source can change needs its own subscription like these.
            _cIdAuthenticationViewModelMementoService.WasLoggedInUpdated += Invalidate;
            _currentCultureService.CurrentCultureChangedByUser += Invalidate;
            _partnerIdValueSource.Invalidated += Invalidate;
            _themeProvider.MainThreadThemeChanged += Invalidate;
            _utmParametersStorage.ParametersChanged += Invalidate;
        }

        protected override string CalculateValue()
        {
            if (!_buildConfiguration.IsBrokerOAuthEnabled)
            {
                return null;
            }
            // OAuthSignInInitialUrl is a sequence, and only its first entry is used; a null or
            // empty sequence yields null here.
            var url = _buildConfiguration.OAuthSignInInitialUrl?.FirstOrDefault();
            if (url == null)
            {
                return null;
            }
            // Parameters are joined in a fixed order: a base URL u gives
            // u?source=…&lang=…&firstLogin=true&theme=…, followed by any &utm_… pairs and
            // &partnerId=…. Values are concatenated exactly as their providers return them.
            return url
                + "?source=" + GetPlatform()
                + "&lang=" + GetLanguage()
                + "&firstLogin=" + GetFirstLogin()
                + "&theme=" + GetTheme()
                + GetUtmParameters()
                + GetPartnerId();
        }

        /// <summary>
        /// Appends only non-empty UTM values, each with a leading ampersand, in the order source,
        /// medium, campaign, term, gclid. With none set it returns an empty string, which adds
        /// nothing to the URL.
        /// </summary>
        private string GetUtmParameters()
        {
            var builder = new StringBuilder();
            if (!_utmParametersStorage.UtmSource.IsNullOrEmpty())
            {
                builder.Append("&utm_source=" + _utmParametersStorage.UtmSource);
            }
            if (!_utmParametersStorage.UtmMedium.IsNullOrEmpty())
            {
                builder.Append("&utm_medium=" + _utmParametersStorage.UtmMedium);
            }
            if (!_utmParametersStorage.UtmCampaign.IsNullOrEmpty())
            {
                builder.Append("&utm_campaign=" + _utmParametersStorage.UtmCampaign);
            }
            if (!_utmParametersStorage.UtmTerm.IsNullOrEmpty())
            {
                builder.Append("&utm_term=" + _utmParametersStorage.UtmTerm);
            }
            if (!_utmParametersStorage.UtmGclid.IsNullOrEmpty())
            {
                builder.Append("&utm_gclid=" + _utmParametersStorage.UtmGclid);
            }
            return builder.ToString();
        }

        private string GetPlatform() => _platformKindProvider.GetStringForGetRequest();
        private string GetLanguage() => _currentCultureService.GetCurrentCultureName();
        private string GetTheme() => _themeProvider.MainThreadTheme.ToUrlParameterString();

        private string GetFirstLogin()
        {
            // firstLogin is "true" only when WasLoggedIn equals false; any other value gives
            // "false".
            if (_cIdAuthenticationViewModelMementoService.WasLoggedIn == false)
            {
                return "true";
            }
            return "false";
        }

        private string GetPartnerId()
        {
            // Without a partner id the parameter is left out entirely rather than sent as an empty
            // partnerId=.
            if (!_partnerIdValueSource.Value.HasChars())
            {
                return string.Empty;
            }
            return $"&partnerId={_partnerIdValueSource.Value}";
        }
    }
}
