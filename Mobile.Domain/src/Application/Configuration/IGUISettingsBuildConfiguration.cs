namespace Mobile.Domain.Application.Configuration
{
    /// <summary>
    /// The GUI settings built into the app, used until the broker's settings are downloaded.
    /// </summary>
    public interface IGUISettingsBuildConfiguration
    {
        GUISettingsStorage GUISettingsStorage { get; }
    }
}
