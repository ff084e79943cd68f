using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Server.Repositories.Caching
{
    public interface IFileCacheService<T>
    {
        /// <summary>
        /// Returns an empty array when nothing is cached yet or the cache cannot be read.
        /// </summary>
        Task<T[]> LoadAsync(CancellationToken cancellationToken);

        Task SaveAsync(T[] items, CancellationToken cancellationToken);
    }
}
