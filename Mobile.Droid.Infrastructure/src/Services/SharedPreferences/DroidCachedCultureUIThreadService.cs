/*
 * Keeps the app culture name in platform settings storage. On the UI thread it derives from that
 * name whether layout is right-to-left, the language code, and whether the phone's language
 * differs. The constructor loads any stored name, so values exist before the culture is first set.
 * HasValue stays false until a name is loaded or set.
 */
using System.Globalization;
using Core.Tools.Threading.Asserts;
using Mobile.Droid.Infrastructure.Services.Culture;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Droid.Infrastructure.Services.SharedPreferences
{
    public class DroidCachedCultureUIThreadService : IDroidCachedCultureUIThreadService
    {
        private readonly IPhoneCultureService _phoneCultureService;
        private readonly IPlatformSpecificSettingsStorage _platformSpecificSettingsStorage;
        private string? _currentCultureName;

        public DroidCachedCultureUIThreadService(
            IPhoneCultureService phoneCultureService,
            IPlatformSpecificSettingsStorage platformSpecificSettingsStorage)
        {
            ThreadAssert.IsUI();

            _phoneCultureService = phoneCultureService;
            _platformSpecificSettingsStorage = platformSpecificSettingsStorage;
            ReadValueFromStorage();
        }

        public bool IsPhoneCultureDiffersFromAppCulture { get; private set; }

        public void UpdateCulture(string cultureName)
        {
            _currentCultureName = cultureName;
            // The name is stored before it is applied, under the same key the constructor reads,
            // so the next start picks up this culture.
            _platformSpecificSettingsStorage.SetString("current.culture.droid.ui.thread.cache", cultureName);

            ApplyCulture(cultureName);
        }

        public bool IsRightToLeftLayout { get; private set; }

        public string? LanguageCode { get; private set; }

        public bool HasValue { get; private set; }

        private void ReadValueFromStorage()
        {
            _currentCultureName = _platformSpecificSettingsStorage.GetString("current.culture.droid.ui.thread.cache");

            // With no stored name, every derived property keeps its default and HasValue stays
            // false.
            if (_currentCultureName == null)
                return;

            ApplyCulture(_currentCultureName);
        }

        private void ApplyCulture(string currentCultureName)
        {
            // An unknown name makes new CultureInfo throw CultureNotFoundException, leaving all
            // derived properties unchanged. Example: "ar" gives true and "en-US" gives false.
            IsRightToLeftLayout = new CultureInfo(currentCultureName).TextInfo.IsRightToLeft;
            // This holds the full culture name as given, such as "en-US", not just the language
            // part.
            LanguageCode = currentCultureName;
            IsPhoneCultureDiffersFromAppCulture = _phoneCultureService.CheckIfAppHasDifferentLanguageInUIThread(LanguageCode);
            HasValue = true;
        }
    }
}
