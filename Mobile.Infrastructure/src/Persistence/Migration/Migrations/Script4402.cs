/*
 * Deletes the trend bar cache folder from two places: the legacy folder under the user's documents
 * folder and the folder under the app data directory. The stored mementos are left as they are.
 */
using System;
using System.IO;
using Core.Mapper;
using Core.Tools;
using JetBrains.Annotations;
using Mobile.Infrastructure.Extensions;
using Mobile.ViewModels.Chart.Extensions;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Persistence.Migration.Migrations
{
    public class Script4402
    {
        [UsedImplicitly]
        public static void RemoveCacheFolder(IStorageCollection storageCollection)
        {
            SafeDeleteFolderIfExists(GetLegacyTrendBardCacheFolder());
            SafeDeleteFolderIfExists(GetTrendBarsCacheFolder());
        }
        
        private static string GetTrendBarsCacheFolder()
        {
            return Path.Combine(FileSystem.AppDataDirectory, "TrendBarsCache");
        }

        private static string GetLegacyTrendBardCacheFolder()
        {
            try
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "TrendBarsCache");
            }
            catch (UnauthorizedAccessException)
            {
                // An empty path makes the later Directory.Exists check return false, so nothing is
                // deleted for the legacy location.
                return string.Empty;
            }
        }

        /// <summary>
        /// Deletes the folder recursively if it exists and swallows any exception. A failure on the
        /// first folder therefore does not stop the second one or the migration.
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
