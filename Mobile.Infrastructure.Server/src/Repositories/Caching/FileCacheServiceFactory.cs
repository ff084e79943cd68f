/*
 * Hands out a new FileCacheService for a folder on each call, and each one has its own lock.
 */
namespace Mobile.Infrastructure.Server.Repositories.Caching
{
    public class FileCacheServiceFactory<T> : IFileCacheServiceFactory<T>
    {
        public IFileCacheService<T> Create(string folderPath)
        {
            return new FileCacheService<T>(folderPath);
        }
    }
}
