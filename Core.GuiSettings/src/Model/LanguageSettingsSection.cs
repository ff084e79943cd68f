/*
 * Language section: a flag for automatic culture detection and a fixed culture name.
 */
namespace Core.GuiSettings.Model
{
    public class LanguageSettingsSection : ISettingsSection
    {
        public bool AutomaticallyDetectCulture { get; set; }
        public string CultureName { get; set; }
    }
}
