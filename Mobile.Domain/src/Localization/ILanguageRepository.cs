using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Domain.Localization
{
    /// <summary>
    ///     Languages repository.
    /// </summary>
    public interface ILanguageRepository
    {
        /// <summary>
        ///     Returns all supported languages.
        /// </summary>
        IEnumerable<ILanguage> SupportedLanguages { get; }

        /// <summary>
        ///     Attempts to get a language by it's code.
        /// </summary>
        /// <param name="twoLetterCode"> Two-letter language code. </param>
        /// <param name="language">Language object</param>
        /// <returns> The method returns <c> true </c> when a <see cref="ILanguage" /> was found, otherwise <c> false </c> . </returns>
        bool TryGetLanguageByCode(string twoLetterCode, [NotNullWhen(true)] out ILanguage language);

        /// <summary>
        ///     Attempts to get a language by it's culture name.
        /// </summary>
        /// <param name="cultureName"> Culture name. </param>
        /// <param name="language">Language object</param>
        /// <returns> The method returns <c> true </c> when a <see cref="ILanguage" /> was found, otherwise <c> false </c> . </returns>
        bool TryGetLanguageByCultureName(string cultureName, [NotNullWhen(true)] out ILanguage language);

        /// <summary>
        ///     Attempts to a two-letter language code by it's name.
        /// </summary>
        /// <param name="languageName"> Language name. </param>
        /// <param name="twoLetterCode">Two-letter language code.</param>
        /// <returns> The method returns <c> true </c> when a <c> language </c> was found, otherwise <c> false </c> . </returns>
        bool TryGetTwoLetterCodeByLanguageName(string languageName, [NotNullWhen(true)] out string twoLetterCode);
    }
}
