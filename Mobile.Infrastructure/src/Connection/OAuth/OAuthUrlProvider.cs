/*
 * Builds the broker OAuth sign-in URL and exposes it as Url, raising UrlChanged only when the text
 * changes. The constructor starts GetBaseUrl, which asks the checking service for a working base
 * among the configured OAuthSignInInitialUrl entries, marks the provider ready and computes the
 * first URL. RecalculateUrl runs again whenever the logged-in memento, the user-chosen culture,
 * the main-thread theme or the partner id changes. It adds source, lang, firstLogin and theme,
 * then the non-empty UTM values, then partnerId. Url is null while broker OAuth is disabled or no
 * base URL is known.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Application.Themes;
using Mobile.Domain.Localization;
using Mobile.Domain.Network;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Advertising;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.Connection.OAuth
{
    [Export(InstanceKind.SingleInstance, typeof (IOAuthUrlProvider))]
    public sealed class OAuthUrlProvider : ReadyStatusProviderBase, IDisposable, IOAuthUrlProvider
    {
        private readonly IAddParametersToUrlServiceIfNeeded _addParametersToUrlServiceIfNeeded;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdAuthenticationViewModelMementoService _cIdAuthenticationViewModelMementoService;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IOAuthUrlsCheckingService _oAuthUrlsCheckingService;
        private readonly IPartnerIdValueSource _partnerIdValueSource;
        private readonly IPlatformKindProvider _platformKindProvider;
        private readonly IThemeProvider _themeProvider;
        private readonly IUtmParametersStorage _utmParametersStorage;

        /// <summary>
        /// Set once by GetBaseUrl; until then RecalculateUrl produces a null Url.
        /// </summary>
        private string _baseUrl;
        private string _url;

        public OAuthUrlProvider(IBuildConfiguration buildConfiguration, IThemeProvider themeProvider, ICurrentCultureService currentCultureService,
            IPlatformKindProvider platformKindProvider, IUtmParametersStorage utmParametersStorage, ICIdAuthenticationViewModelMementoService cIdAuthenticationViewModelMementoService,
            IPartnerIdValueSource partnerIdValueSource, IOAuthUrlsCheckingService oAuthUrlsCheckingService, IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded)
        {
            _buildConfiguration = buildConfiguration;
            _themeProvider = themeProvider;
            _currentCultureService = currentCultureService;
            _platformKindProvider = platformKindProvider;
            _utmParametersStorage = utmParametersStorage;
            _cIdAuthenticationViewModelMementoService = cIdAuthenticationViewModelMementoService;
            _partnerIdValueSource = partnerIdValueSource;
            _oAuthUrlsCheckingService = oAuthUrlsCheckingService;
            _addParametersToUrlServiceIfNeeded = addParametersToUrlServiceIfNeeded;

            _cIdAuthenticationViewModelMementoService.WasLoggedInUpdated += RecalculateUrl;
            _currentCultureService.CurrentCultureChangedByUser += RecalculateUrl;
            _themeProvider.MainThreadThemeChanged += RecalculateUrl;
            _partnerIdValueSource.Invalidated += RecalculateUrl;

            GetBaseUrl();
        }

        public string Url
        {
            get => _url;
            // Raises UrlChanged only when the new string differs, so recalculations that give the
            // same text do not notify listeners.
            private set
            {
                if (_url == value)
                {
                    return;
                }

                _url = value;

                UrlChanged.Raise();
            }
        }

        public event Action UrlChanged;

        /// <summary>
        /// Treats the first configured URL as the main one and the rest as fallbacks: ["a","b","c"]
        /// checks "a" with ["b","c"]. IsReady is set before RecalculateUrl, so a readiness listener
        /// still reads the previous Url.
        /// </summary>
        private async void GetBaseUrl()
        {
            var buildConfiguration = _buildConfiguration;
            // The Any check rules out an empty array, which makes the [0] index below valid.
            if (buildConfiguration is {IsBrokerOAuthEnabled: true, OAuthSignInInitialUrl: not null} &&
                _buildConfiguration.OAuthSignInInitialUrl.Any())
            {
                _baseUrl = await _oAuthUrlsCheckingService.CheckMainUrlIsWorkingOrReturnAnyWorkingUrlFromUrlsArray(
                        _buildConfiguration.OAuthSignInInitialUrl[0],
                        _buildConfiguration.OAuthSignInInitialUrl.Skip(1).ToArray());

                IsReady = true;
                RecalculateUrl();
            }
            else
            {
                // No base URL is needed here, so the provider becomes ready with Url left null.
                IsReady = true;
            }
        }

        /// <summary>
        /// Adds each UTM parameter only when its stored value is non-empty, in this fixed order:
        /// source, medium, campaign, term, gclid.
        /// </summary>
        private string AddUtmParameters(string url)
        {
            if (!_utmParametersStorage.UtmSource.IsNullOrEmpty())
            {
                url = _addParametersToUrlServiceIfNeeded.AddParameters(url, ("utm_source", _utmParametersStorage.UtmSource));
            }
            
            if (!_utmParametersStorage.UtmMedium.IsNullOrEmpty())
            {
                url = _addParametersToUrlServiceIfNeeded.AddParameters(url, ("utm_medium", _utmParametersStorage.UtmMedium));
            }

            if (!_utmParametersStorage.UtmCampaign.IsNullOrEmpty())
            {
                url = _addParametersToUrlServiceIfNeeded.AddParameters(url, ("utm_campaign", _utmParametersStorage.UtmCampaign));
            }

            if (!_utmParametersStorage.UtmTerm.IsNullOrEmpty())
            {
                url = _addParametersToUrlServiceIfNeeded.AddParameters(url, ("utm_term", _utmParametersStorage.UtmTerm));
            }

            if (!_utmParametersStorage.UtmGclid.IsNullOrEmpty())
            {
                url = _addParametersToUrlServiceIfNeeded.AddParameters(url, ("utm_gclid", _utmParametersStorage.UtmGclid));
            }

            return url;
        }

        private string GetPlatform()
        {
            return _platformKindProvider.GetStringForGetRequest();
        }

        private string GetLanguage()
        {
            return _currentCultureService.GetCurrentCultureName();
        }

        private string GetTheme()
        {
            return _themeProvider.MainThreadTheme.ToUrlParameterString();
        }

        /// <summary>
        /// Inverted on purpose: WasLoggedIn true gives firstLogin "false".
        /// </summary>
        private string GetFirstLogin()
        {
            return _cIdAuthenticationViewModelMementoService.WasLoggedIn ? "false" : "true";
        }

        /// <summary>
        /// Adds partnerId only when the value has characters; otherwise the URL is returned
        /// unchanged.
        /// </summary>
        private string AddPartnerId(string url)
        {
            return _partnerIdValueSource.Value.HasChars()
                ? _addParametersToUrlServiceIfNeeded.AddParameters(url, ("partnerId", _partnerIdValueSource.Value))
                : url;
        }

        /// <summary>
        /// Fixed order: the build flag and base URL checks, then the four base parameters, then the
        /// UTM parameters, then partnerId.
        /// </summary>
        private void RecalculateUrl()
        {
            if (!_buildConfiguration.IsBrokerOAuthEnabled)
            {
                Url = null;
                return;
            }
            
            if (string.IsNullOrEmpty(_baseUrl))
            {
                Url = null;
                return;
            }

            var url = _addParametersToUrlServiceIfNeeded.AddParameters(_baseUrl,
                ("source", GetPlatform()),
                ("lang", GetLanguage()),
                ("firstLogin", GetFirstLogin()),
                ("theme", GetTheme()));
            url = AddUtmParameters(url);
            Url = AddPartnerId(url);
        }

        /// <summary>
        /// Detaches the four recalculation triggers added in the constructor.
        /// </summary>
        public void Dispose()
        {
            _currentCultureService.CurrentCultureChangedByUser -= RecalculateUrl;
            _cIdAuthenticationViewModelMementoService.WasLoggedInUpdated -= RecalculateUrl;
            _themeProvider.MainThreadThemeChanged -= RecalculateUrl;
            _partnerIdValueSource.Invalidated -= RecalculateUrl;
        }
    }
}
