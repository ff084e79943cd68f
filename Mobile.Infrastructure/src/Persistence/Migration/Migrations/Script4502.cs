/*
 * Deletes five cache folders under the app data directory and leaves the stored mementos as they
 * are.
 */
using System.IO;
using Core.Mapper;
using Core.Tools;
using JetBrains.Annotations;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script4502
    {
        [UsedImplicitly]
        public static void RemoveOldCacheFolders(IStorageCollection storageCollection)
        {
            // Each folder is deleted in its own call, so a failure on one does not stop the rest
            // from being removed.
            SafeDeleteFolderIfExists(Path.Combine(FileSystem.AppDataDirectory, "TrendBarsCache"));
            SafeDeleteFolderIfExists(Path.Combine(FileSystem.AppDataDirectory, "DealsCache"));
            SafeDeleteFolderIfExists(Path.Combine(FileSystem.AppDataDirectory, "LightDealsCache"));
            SafeDeleteFolderIfExists(Path.Combine(FileSystem.AppDataDirectory, "BonusTransactionsCache"));
            SafeDeleteFolderIfExists(Path.Combine(FileSystem.AppDataDirectory, "TradeStatisticCache"));
        }

        /// <summary>
        /// Deletes an existing folder recursively. A missing folder is a no-op, and any exception
        /// is swallowed, so the migration continues past it.
        /// </summary>
        private static void SafeDeleteFolderIfExists(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }
            }
            catch
            {
                // could be a wrong path or lack of permissions
            }
        }
    }
}
