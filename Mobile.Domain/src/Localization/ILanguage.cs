namespace Mobile.Domain.Localization
{
    /// <summary>
    /// Lookups by two-letter code or by culture name go through ILanguageRepository.
    /// </summary>
    public interface ILanguage
    {
        /// <summary>
        ///     Two letter code, for example: <c>en</c> for English language
        /// </summary>
        string TwoLetterCode { get; }

        /// <summary>
        ///     Name of a culture that is compatible with java standard
        /// </summary>
        string CultureName { get; }

        /// <summary>
        ///     Is Right to Left scripting style
        /// </summary>
        bool RightToLeft { get; }
    }
}
