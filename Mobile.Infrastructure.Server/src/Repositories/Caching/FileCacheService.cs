/*
 * Serializes the whole item array with protobuf-net into one file and reads it back, each on a
 * thread-pool task. A per-instance semaphore lets only one load or save touch the file at a time.
 * A missing or unreadable file loads as an empty array, and saves go through a temporary file that
 * then replaces the cache.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using ProtoBuf;

namespace Mobile.Infrastructure.Server.Repositories.Caching
{
    /// <summary>
    /// Keeps the items as one protobuf file named after the item type inside the given folder. A
    /// null folder keeps nothing.
    /// </summary>
    public class FileCacheService<T> : IFileCacheService<T>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("FileCacheService");

        private readonly string _filePath;
        /// <summary>
        /// Guards only this instance; two FileCacheService objects on the same folder do not wait
        /// for each other.
        /// </summary>
        private readonly SemaphoreSlim _fileLock = new SemaphoreSlim(1, 1);

        public FileCacheService(string folderPath)
        {
            // Example: folder F with T = ProtoBonusDepositWithdraw gives
            // F/ProtoBonusDepositWithdraw.cache.
            _filePath = folderPath == null ? null : Path.Combine(folderPath, typeof(T).Name + ".cache");
        }

        public async Task<T[]> LoadAsync(CancellationToken cancellationToken)
        {
            // The wait can be cancelled; if it is, it throws before the try block, so Release
            // never runs for a slot that was never taken.
            await _fileLock.WaitAsync(cancellationToken);
            try
            {
                var result = await Task.Run(ReadFile, cancellationToken);
                if (result.State == CacheReadResultState.Corrupted)
                {
                    // Corrupted content is only logged; the caller gets the same empty array as
                    // for a missing file.
                    _logger.Warn($"Cache file {_filePath} cannot be read, it is ignored");
                }

                return result.Items;
            }
            finally
            {
                _fileLock.Release();
            }
        }

        public async Task SaveAsync(T[] items, CancellationToken cancellationToken)
        {
            if (_filePath == null)
            {
                return;
            }

            await _fileLock.WaitAsync(cancellationToken);
            try
            {
                await Task.Run(() => WriteFile(items), cancellationToken);
            }
            finally
            {
                _fileLock.Release();
            }
        }

        private CacheFileReadResult<T> ReadFile()
        {
            if (_filePath == null || !File.Exists(_filePath))
            {
                return new CacheFileReadResult<T>(CacheReadResultState.NotFound, Array.Empty<T>());
            }

            try
            {
                using (var stream = File.OpenRead(_filePath))
                {
                    // A null deserialization result also becomes an empty array, so callers never
                    // receive null.
                    return new CacheFileReadResult<T>(CacheReadResultState.Read, Serializer.Deserialize<T[]>(stream) ?? Array.Empty<T>());
                }
            }
            catch (Exception exception) when (exception is IOException || exception is ProtoException || exception is UnauthorizedAccessException)
            {
                // Only IO, protobuf and access errors count as corrupt; any other exception
                // propagates out of LoadAsync.
                return new CacheFileReadResult<T>(CacheReadResultState.Corrupted, Array.Empty<T>());
            }
        }

        private void WriteFile(T[] items)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
            // Written beside the old file first, so a broken write never replaces good data.
            var temporaryPath = _filePath + ".tmp";
            using (var stream = File.Create(temporaryPath))
            {
                Serializer.Serialize(stream, items);
            }

            File.Move(temporaryPath, _filePath, true);
        }
    }
}
