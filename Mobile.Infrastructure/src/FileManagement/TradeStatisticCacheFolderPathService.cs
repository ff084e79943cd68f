/*
 * Gives the TradeStatistic folder under the platform cache directory, creating it on each call
 * before returning the path.
 */
using Core.Container.Attributes;
using System.IO;
using Mobile.Domain.Application;

namespace Mobile.Infrastructure.FileManagement
{
    /// <summary>
    /// Trade statistics are cached in the platform cache directory, which the OS may clear.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ITradeStatisticCacheFolderPathService))]
    public class TradeStatisticCacheFolderPathService : ITradeStatisticCacheFolderPathService
    {
        private const string TradeStatisticFolderName = "TradeStatistic";

        private readonly IAppDataDirectoryProvider _appDataDirectoryProvider;

        public TradeStatisticCacheFolderPathService(IAppDataDirectoryProvider appDataDirectoryProvider)
        {
            _appDataDirectoryProvider = appDataDirectoryProvider;
        }

        public string GetStatisticCacheFolder()
        {
            var folder = Path.Combine(_appDataDirectoryProvider.CacheDirectory, TradeStatisticFolderName);
            // Creating an existing directory does nothing. Because of that, every call is safe
            // even if the OS cleared the cache since the last call.
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
