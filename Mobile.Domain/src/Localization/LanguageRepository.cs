/*
 * Answers language lookups over MobileLanguages.Languages by linear search that ignores case,
 * returning the first match. TryGetTwoLetterCodeByLanguageName chains the two other lookups.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Mobile.Domain.Localization
{
    /// <summary>
    /// The languages of <see cref="MobileLanguages"/>.
    /// </summary>
    public class LanguageRepository : ILanguageRepository
    {
        public IEnumerable<ILanguage> SupportedLanguages => MobileLanguages.Languages;

        public bool TryGetLanguageByCode(string twoLetterCode, [NotNullWhen(true)] out ILanguage language)
        {
            // Ordinal comparison that ignores case, so "EN" matches "en". When nothing matches,
            // the out value is null and the method returns false.
            language = SupportedLanguages.FirstOrDefault(l => string.Equals(l.TwoLetterCode, twoLetterCode, StringComparison.OrdinalIgnoreCase));
            return language != null;
        }

        public bool TryGetLanguageByCultureName(string cultureName, [NotNullWhen(true)] out ILanguage language)
        {
            language = SupportedLanguages.FirstOrDefault(l => string.Equals(l.CultureName, cultureName, StringComparison.OrdinalIgnoreCase));
            return language != null;
        }

        /// <summary>
        /// Takes a culture name ("en-US"); when no language has it, its language part ("en") is
        /// looked up as a two-letter code.
        /// </summary>
        public bool TryGetTwoLetterCodeByLanguageName(string languageName, [NotNullWhen(true)] out string twoLetterCode)
        {
            // Set first, so every false return leaves the out value null.
            twoLetterCode = null;

            if (string.IsNullOrEmpty(languageName))
            {
                return false;
            }

            // Example: if no language has the culture "pt-XX", the lookup is retried with "pt" as
            // a code. Input without a hyphen is retried whole, because Split returns it as the
            // only element.
            if (TryGetLanguageByCultureName(languageName, out var language)
                || TryGetLanguageByCode(languageName.Split('-')[0], out language))
            {
                twoLetterCode = language.TwoLetterCode;
            }

            // A matched language whose code is null still yields false here.
            return twoLetterCode != null;
        }
    }
}
