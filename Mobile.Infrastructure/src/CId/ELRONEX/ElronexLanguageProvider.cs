/*
 * Turns the current culture name into a language code for ELRONEX. The part before the first '-'
 * is passed to IElronexLanguageTranslator, so "de-DE" becomes "de", which the translator maps to
 * "de".
 */
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Localization;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    [Export(InstanceKind.Instance, typeof(IElronexLanguageProvider))]
    public sealed class ElronexLanguageProvider : IElronexLanguageProvider
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IElronexLanguageTranslator _languageTranslator;

        public ElronexLanguageProvider(ICurrentCultureService currentCultureService, IElronexLanguageTranslator languageTranslator)
        {
            // Construction is expected to happen on the main thread.
            ThreadAssert.IsMain();
            _currentCultureService = currentCultureService;
            _languageTranslator = languageTranslator;
        }

        public string TryGetCurrentLanguage()
        {
            // Splitting on '-' always yields at least one element. A name without '-' passes
            // through whole, and an empty name gives "" rather than null.
            var currentCultureName = _currentCultureService.GetCurrentCultureName().Split('-').FirstOrDefault();
            return _languageTranslator.TryTranslate(currentCultureName);
        }
    }
}
