/*
 * Fills an Elronex URL template with the current language and a one-time token.
 */
using Core.Container.Attributes;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    [Export(typeof(IElronexUrlsFormatter))]
    public sealed class ElronexUrlsFormatter : IElronexUrlsFormatter
    {
        private const string LanguagePlaceholder = "{lang}";
        private const string NullLanguagePlaceholder = "{lang}/";
        private const string TokenPlaceholder = "{0}";
        
        private readonly IElronexLanguageProvider _elronexLanguageProvider;
        
        public ElronexUrlsFormatter(IElronexLanguageProvider elronexLanguageProvider)
        {
            _elronexLanguageProvider = elronexLanguageProvider;
        }
        
        /// <summary>
        /// With language "en", template "base/{lang}/deposit?t={0}" and token "abc", the result is
        /// "base/en/deposit?t=abc". With no language the whole "{lang}/" segment is removed, giving
        /// "base/deposit?t=abc". A null token removes "{0}", because string.Replace treats a null
        /// replacement as empty.
        /// </summary>
        public string Format(string elronexUrlTemplate, string oneTimeToken)
        {
            string language = _elronexLanguageProvider.TryGetCurrentLanguage();
            string languagePlaceholder = string.IsNullOrEmpty(language) ? NullLanguagePlaceholder : LanguagePlaceholder;
            string urlWithLanguage = elronexUrlTemplate.Replace(languagePlaceholder, language);
            string urlWithToken = urlWithLanguage.Replace(TokenPlaceholder, oneTimeToken);
            return urlWithToken;
        }
    }
}
