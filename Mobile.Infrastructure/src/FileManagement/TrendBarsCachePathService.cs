/*
 * Returns the TrendBars folder inside the platform cache directory, making sure it exists on every
 * call.
 */
using Core.Container.Attributes;
using System.IO;
using Mobile.Infrastructure.Server.Trendbars;

namespace Mobile.Infrastructure.FileManagement
{
    /// <summary>
    /// Trend bars are cached in the platform cache directory, which the OS may clear.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ITrendBarsCachePathService))]
    public class TrendBarsCachePathService : ITrendBarsCachePathService
    {
        private const string TrendBarsFolderName = "TrendBars";

        private readonly IAppDataDirectoryProvider _appDataDirectoryProvider;

        public TrendBarsCachePathService(IAppDataDirectoryProvider appDataDirectoryProvider)
        {
            _appDataDirectoryProvider = appDataDirectoryProvider;
        }

        public string GetTrendBarsCacheFolder()
        {
            var folder = Path.Combine(_appDataDirectoryProvider.CacheDirectory, TrendBarsFolderName);
            // Missing parent folders are created as well, and an existing folder is left as it is,
            // so repeated calls are cheap.
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
