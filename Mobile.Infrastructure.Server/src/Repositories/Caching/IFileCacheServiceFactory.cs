/*
 * Creates a file cache service bound to a folder.
 */
namespace Mobile.Infrastructure.Server.Repositories.Caching
{
    public interface IFileCacheServiceFactory<T>
    {
        IFileCacheService<T> Create(string folderPath);
    }
}
