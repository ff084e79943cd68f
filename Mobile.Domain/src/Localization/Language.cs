/*
 * Immutable language entry pairing a two-letter code with a culture name and a right-to-left flag.
 * LanguageRepository matches lookups against the code and the culture name, ignoring case.
 */
namespace Mobile.Domain.Localization
{
    public class Language : ILanguage
    {
        public Language(string twoLetterCode, string cultureName, bool rightToLeft)
        {
            TwoLetterCode = twoLetterCode;
            CultureName = cultureName;
            RightToLeft = rightToLeft;
        }

        public string TwoLetterCode { get; }

        public string CultureName { get; }

        public bool RightToLeft { get; }
    }
}
