/*
 * Moves the synchronous proto file save onto a thread-pool thread with Task.Run, so callers can
 * await a cache write instead of blocking.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Repositories.Caching
{
	public interface ICacheFileStorageWriter<T>
	{
		Task WriteAsync(string filePath, T[] items, string protectionData, CancellationToken cancellationToken);
	}

	/// <summary>
	/// Writes a cache file off the calling thread.
	/// </summary>
	public class CacheFileStorageWriter<T> : ICacheFileStorageWriter<T>
	{
		private readonly IProtoFileStorage<T> _protoFileStorage;

		public CacheFileStorageWriter(IProtoFileStorage<T> protoFileStorage)
		{
			_protoFileStorage = protoFileStorage;
		}

		public Task WriteAsync(string filePath, T[] items, string protectionData, CancellationToken cancellationToken)
		{
			// Items and protectionData go to Save unchanged. The token only stops a save that has
			// not started yet; a save already running finishes.
			return Task.Run(() => _protoFileStorage.Save(filePath, items, protectionData), cancellationToken);
		}
	}
}
