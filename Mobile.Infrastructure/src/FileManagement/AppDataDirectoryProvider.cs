/*
 * Exposes the app's private data folder and cache folder paths by reading them from
 * Xamarin.Essentials FileSystem on every access.
 */
namespace Mobile.Infrastructure.FileManagement
{
    public class AppDataDirectoryProvider : IAppDataDirectoryProvider
    {
        public string AppDataDirectory => Xamarin.Essentials.FileSystem.AppDataDirectory;

        public string CacheDirectory => Xamarin.Essentials.FileSystem.CacheDirectory;
    }
}
