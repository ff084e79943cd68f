/*
 * Gives the path of the LightDeals folder under the platform cache directory. The folder is
 * created on every call, so callers can write there at once.
 */
using Core.Container.Attributes;
using System.IO;
using Mobile.Domain.Application;

namespace Mobile.Infrastructure.FileManagement
{
    /// <summary>
    /// Light deals are cached in the platform cache directory, which the OS may clear.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDealsCacheFolderPathService))]
    public class DealsCacheFolderPathService : IDealsCacheFolderPathService
    {
        private const string LightDealsFolderName = "LightDeals";

        private readonly IAppDataDirectoryProvider _appDataDirectoryProvider;

        public DealsCacheFolderPathService(IAppDataDirectoryProvider appDataDirectoryProvider)
        {
            _appDataDirectoryProvider = appDataDirectoryProvider;
        }

        public string GetLightDealsCacheFolder()
        {
            var folder = Path.Combine(_appDataDirectoryProvider.CacheDirectory, LightDealsFolderName);
            // CreateDirectory does nothing for an existing folder, so calling this repeatedly is
            // cheap and returns the same path.
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
