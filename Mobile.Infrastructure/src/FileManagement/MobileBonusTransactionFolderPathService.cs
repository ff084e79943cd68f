/*
 * Returns the BonusTransactions folder under the platform cache directory and creates it on every
 * call. The class is exported as a singleton IBonusTransactionFolderPathService.
 */
using Core.Container.Attributes;
using System.IO;
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Infrastructure.FileManagement
{
    [Export(InstanceKind.Singleton, typeof(IBonusTransactionFolderPathService))]
    public class MobileBonusTransactionFolderPathService : IBonusTransactionFolderPathService
    {
        private const string BonusTransactionsFolderName = "BonusTransactions";

        private readonly IAppDataDirectoryProvider _appDataDirectoryProvider;

        public MobileBonusTransactionFolderPathService(IAppDataDirectoryProvider appDataDirectoryProvider)
        {
            _appDataDirectoryProvider = appDataDirectoryProvider;
        }

        public string GetBonusTransactionFolder()
        {
            var folder = Path.Combine(_appDataDirectoryProvider.CacheDirectory, BonusTransactionsFolderName);
            // This also creates missing parents and does nothing when the folder exists, so the
            // returned path exists when the method returns.
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
