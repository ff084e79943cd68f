/*
 * Builds a zip archive entirely in memory. Entries are added as raw bytes or as encoded strings,
 * and CloseAndGetBuffer finishes the archive and returns its bytes.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Mobile.Infrastructure.Api.Services;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Services
{
    public class InMemoryZipArchive : IInMemoryZipArchive, IDisposable
    {
        private readonly MemoryStream _baseOutputStream;

        [NotNull]
        private readonly ZipArchive _zipStream;
        private bool _disposed;

        public InMemoryZipArchive()
        {
            _baseOutputStream = new MemoryStream();
            // The leaveOpen argument is true, so disposing the archive in CloseAndGetBuffer writes
            // the central directory but leaves the memory stream readable. Entry names are written
            // as UTF-8.
            _zipStream = new ZipArchive(_baseOutputStream, ZipArchiveMode.Create, true, Encoding.UTF8);
        }

        public void AddStringData(string entryName, string data, Encoding encoding)
        {
            if (_disposed)
                throw new ObjectDisposedException(nameof(InMemoryZipArchive));

            // The encoding is supplied by the caller and affects only the entry content, not its
            // name.
            AddFile(entryName, encoding.GetBytes(data));
        }

        public void AddFile(string entryName, byte[] data)
        {
            if (_disposed)
                throw new ObjectDisposedException(nameof(InMemoryZipArchive));

            // Each call creates a new entry compressed at the Optimal level. Disposing the entry
            // stream completes the entry before the next one can be created.
            using (Stream writeStream = _zipStream.CreateEntry(entryName, CompressionLevel.Optimal).Open())
                writeStream.Write(data, offset: 0, data.Length);
        }

        /// <summary>
        /// Call this once, after all entries are added; the archive is disposed here.
        /// </summary>
        public ArraySegment<byte> CloseAndGetBuffer()
        {
            if (_disposed)
                throw new ObjectDisposedException(nameof(InMemoryZipArchive));

            _zipStream.Dispose();
            // GetBuffer can be larger than the data written, so the segment stops at Position,
            // which is the end of the archive after the final write. The checked cast throws
            // OverflowException above int.MaxValue bytes.
            return new ArraySegment<byte>(_baseOutputStream.GetBuffer(), offset: 0, checked((int)_baseOutputStream.Position));
        }

        public void Dispose()
        {
            // A second Dispose throws ObjectDisposedException instead of being ignored.
            if (_disposed)
                throw new ObjectDisposedException(nameof(InMemoryZipArchive));

            _disposed = true;
            _zipStream.Dispose();
            _baseOutputStream.Dispose();
        }
    }
}
