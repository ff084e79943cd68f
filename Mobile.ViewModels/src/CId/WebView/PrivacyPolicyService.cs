/*
 * Opens the privacy-policy page in the browser, localized by the current culture. The culture name
 * is mapped to a two-letter language code, falling back to "en" when the repository has no match.
 * Product and lang query parameters are then added through the parameter service before the
 * browser opens the URL under the localized privacy-policy title.
 */
using Core.Container.Attributes;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CId.WebView
{
    [Export(InstanceKind.Singleton)]
    public class PrivacyPolicyService : IPrivacyPolicyService
    {
        private const string PrivacyPolicyUrl = "https://privacy.example/privacy-policy";
        /// <summary>
        /// Used whenever the repository cannot map the current culture name.
        /// </summary>
        private const string DefaultTwoLangCode = "en";
        private const string ProductParameter = "mobile";
        private readonly IAddParametersToUrlServiceIfNeeded _addParametersToUrlServiceIfNeeded;
        private readonly IBrowserService _browserService;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ILanguageRepository _languageRepository;
        
        public PrivacyPolicyService(IBrowserService browserService,
            IAddParametersToUrlServiceIfNeeded addParametersToUrlServiceIfNeeded,
            ICurrentCultureService currentCultureService, 
            ILanguageRepository languageRepository)
        {
            _browserService = browserService;
            _addParametersToUrlServiceIfNeeded = addParametersToUrlServiceIfNeeded;
            _currentCultureService = currentCultureService;
            _languageRepository = languageRepository;
        }

        public void ShowPrivacyPolicyWebView()
        {
            // Example: a culture name unknown to the repository fails the lookup, so the lang
            // parameter becomes "en".
            if (!_languageRepository.TryGetTwoLetterCodeByLanguageName(_currentCultureService.GetCurrentCultureName(), out string twoLanguageCode))
            {
                twoLanguageCode = DefaultTwoLangCode;
            }
            
            // The product value is fixed, and only lang varies with the culture.
            string url = _addParametersToUrlServiceIfNeeded.AddParameters(PrivacyPolicyUrl, ("product", ProductParameter), ("lang", twoLanguageCode));
            _browserService.OpenBrowser(url, MobileStrings.PrivacyPolicy);
        }
    }
}
