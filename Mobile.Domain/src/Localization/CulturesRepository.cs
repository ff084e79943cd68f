/*
 * Derives culture names from the supported languages in the language repository, reading them
 * again on every access, and treats the first one as the default.
 */
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Localization
{
    public class CulturesRepository : ICulturesRepository
    {
        private readonly ILanguageRepository _languageRepository;

        public CulturesRepository(ILanguageRepository languageRepository)
        {
            _languageRepository = languageRepository;
        }

        /// <summary>
        /// A lazy projection in the repository's order. When no language is supported, First in
        /// DefaultCulture throws InvalidOperationException.
        /// </summary>
        public IEnumerable<string> SupportedCultures => _languageRepository.SupportedLanguages.Select(l => l.CultureName);

        /// <summary>
        /// The first supported culture (en-US).
        /// </summary>
        public string DefaultCulture => SupportedCultures.First();
    }
}
