using Mobile.Domain.Application.Configuration;

namespace Mobile.miriNex
{
    /// <summary>
    /// This build embeds no broker GUI settings: the storage holds no sections, so the settings come
    /// from the server.
    /// </summary>
    public sealed class GUISettingsBuildConfiguration : IGUISettingsBuildConfiguration
    {
        public GUISettingsStorage GUISettingsStorage { get; } = new GUISettingsStorage();
    }
}
