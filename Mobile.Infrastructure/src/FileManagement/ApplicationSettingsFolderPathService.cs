/*
 * Builds folder paths under the app data directory for settings, broker configuration and GUI
 * settings. The settings and broker configuration folders are always created on request. The GUI
 * settings folder can also be probed without creating it, which gives null when it is absent.
 */
using System.IO;
using Mobile.Domain.Application;

namespace Mobile.Infrastructure.FileManagement
{
    /// <summary>
    /// Settings, broker configuration and GUI settings live in folders under the app data
    /// directory.
    /// </summary>
    public class ApplicationSettingsFolderPathService : IApplicationSettingsFolderPathService
    {
        private const string SettingsFolderName = "Settings";
        private const string BrokerConfigurationFolderName = "BrokerConfiguration";
        private const string GuiSettingsFolderName = "GUISettings";

        private readonly IAppDataDirectoryProvider _appDataDirectoryProvider;

        public ApplicationSettingsFolderPathService(IAppDataDirectoryProvider appDataDirectoryProvider)
        {
            _appDataDirectoryProvider = appDataDirectoryProvider;
        }

        public string GetOrCreateBrokerConfigurationFolder()
        {
            return CreateIfMissing(Path.Combine(_appDataDirectoryProvider.AppDataDirectory, BrokerConfigurationFolderName));
        }

        public string GetSettingsDirectory()
        {
            return CreateIfMissing(Path.Combine(_appDataDirectoryProvider.AppDataDirectory, SettingsFolderName));
        }

        public string GetGUISettingsFolder()
        {
            var folder = GetGuiSettingsFolderPath();
            // Existence is checked only at call time, and this getter never creates the folder.
            return Directory.Exists(folder) ? folder : null;
        }

        public string GetOrCreateGUISettingsFolder()
        {
            return CreateIfMissing(GetGuiSettingsFolderPath());
        }

        /// <summary>
        /// Both GUI getters use this one path, so the probing getter and the creating getter always
        /// agree.
        /// </summary>
        private string GetGuiSettingsFolderPath()
        {
            return Path.Combine(_appDataDirectoryProvider.AppDataDirectory, GuiSettingsFolderName);
        }

        private static string CreateIfMissing(string folder)
        {
            // CreateDirectory does nothing when the folder exists and also creates missing
            // parents, so repeated calls are harmless.
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
