namespace Mobile.Domain.Application
{
    public interface IApplicationSettingsFolderPathService
    {
        /// <summary>
        /// Returns and creates if does not exist config folder.
        /// </summary>
        string GetOrCreateBrokerConfigurationFolder();

        /// <summary>
        /// Returns folder for different settings.
        /// </summary>
        string GetSettingsDirectory();

        /// <summary>
        /// Only this getter may return null. The Create variant always yields a path.
        /// </summary>
        string? GetGUISettingsFolder();

        string GetOrCreateGUISettingsFolder();
    }
}
