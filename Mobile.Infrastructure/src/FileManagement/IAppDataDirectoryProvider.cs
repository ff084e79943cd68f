/*
 * Supplies the application data directory path and the cache directory path as strings.
 */
namespace Mobile.Infrastructure.FileManagement
{
	public interface IAppDataDirectoryProvider
	{
		string AppDataDirectory { get; }

		string CacheDirectory { get; }
	}
}
