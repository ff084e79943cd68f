/*
 * Chooses a default culture name from the supported cultures. With automatic detection on, the OS
 * two-letter language is matched against the supported culture names. If that finds nothing, or
 * detection is off, the culture name saved in the language settings section is matched exactly.
 * When both fail, GetDefaultCulture returns the repository's DefaultCulture.
 */
using System.Linq;
using Mobile.Domain.Localization;
using Mobile.Domain.Repositories;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Mobile.Infrastructure.Configuration;

namespace Mobile.Infrastructure.PersistingMechanism.GUISettings
{
    [Export(InstanceKind.SingleInstance, typeof(IDefaultCultureProvider))]
    public class DefaultCultureProvider : IDefaultCultureProvider
    {
        private readonly ICulturesRepository _culturesRepository;
        private readonly IDetectOSLanguageService _detectOsLanguageService;
        private readonly ICIdGuiSettingsStorage _guiSettingsStorage;

        public DefaultCultureProvider(
            IDetectOSLanguageService detectOsLanguageService,
            ICulturesRepository culturesRepository,
            ICIdGuiSettingsStorage guiSettingsStorage)
        {
            _detectOsLanguageService = detectOsLanguageService;
            _culturesRepository = culturesRepository;
            _guiSettingsStorage = guiSettingsStorage;
        }

        public string GetDefaultCulture()
        {
            return GetCultureName() ?? _culturesRepository.DefaultCulture;
        }

        /// <summary>
        /// Virtual, so a subclass can replace the whole lookup while keeping the repository
        /// fallback in GetDefaultCulture.
        /// </summary>
        protected virtual string GetCultureName()
        {
            string cultureName = null;
            var cultureSection = _guiSettingsStorage.GetSection<LanguageSettingsSection>();
            if (cultureSection.AutomaticallyDetectCulture)
            {
                var languageName = _detectOsLanguageService.Get2LettersISOLanguageName();
                // Substring match, taking the first hit in list order: language "de" picks the
                // first supported name containing "de", such as "de-DE". An empty language string
                // matches every name, because Contains("") is always true.
                cultureName = _culturesRepository.SupportedCultures.FirstOrDefault(c => c.Contains(languageName));
            }

            if (string.IsNullOrEmpty(cultureName))
            {
                cultureName = GetCultureNameFromLanguageList(cultureSection.CultureName);
            }

            return cultureName;
        }

        private string GetCultureNameFromLanguageList(string culture)
        {
            return _culturesRepository.SupportedCultures.FirstOrDefault(c => c == culture);
        }
    }
}
