/*
 * Moves the synchronous proto file load onto a thread-pool thread with Task.Run, so callers await
 * a CacheReadResult instead of blocking.
 */
using System.Threading;
using System.Threading.Tasks;
using Mobile.Infrastructure.Server.Repositories.Caching;

namespace Mobile.Infrastructure.Repositories.Caching
{
	public interface ICacheFileStorageReader<T>
	{
		Task<CacheReadResult<T>> ReadAsync(string filePath, CancellationToken cancellationToken);
	}

	/// <summary>
	/// Reads a cache file off the calling thread.
	/// </summary>
	public class CacheFileStorageReader<T> : ICacheFileStorageReader<T>
	{
		private readonly IProtoFileStorage<T> _protoFileStorage;

		public CacheFileStorageReader(IProtoFileStorage<T> protoFileStorage)
		{
			_protoFileStorage = protoFileStorage;
		}

		public Task<CacheReadResult<T>> ReadAsync(string filePath, CancellationToken cancellationToken)
		{
			// The token only prevents the load from starting if it is cancelled before Task.Run
			// schedules it; a load already running is not interrupted, because Load takes no
			// token.
			return Task.Run(() => _protoFileStorage.Load(filePath), cancellationToken);
		}
	}
}
