/*
 * Hands out byte buffers rented from the shared ArrayPool, each wrapped so that Dispose returns
 * its array to the pool.
 */
using System;
using System.Buffers;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Connection.Connection.Services
{
    public sealed class BufferPoolService : IBufferPoolService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BufferPoolService));
        private readonly ArrayPool<byte> _arrayPool = ArrayPool<byte>.Shared;

        public IBuffer Rent(int length)
        {
            var bytes = _arrayPool.Rent(length);
            // ArrayPool may return a longer array, so the requested length is kept. For example,
            // Rent(1000) can give Bytes.Length 1024 with Length 1000.
            return new BufferFromPool(this, bytes, length);
        }

        private class BufferFromPool : IBuffer
        {
            private readonly BufferPoolService _parent;
            private byte[] _bytes;

            public BufferFromPool(BufferPoolService parent, byte[] bytes, int length)
            {
                _parent = parent;
                _bytes = bytes;
                Length = length;
            }

            public byte[] Bytes => _bytes ?? throw new ObjectDisposedException("BufferFromPool");

            public int Length { get; private set; }

            public void Dispose()
            {
                if (_bytes == null)
                {
                    _logger.DevError("Double dispose is prohibited for BufferFromPool");
                    return;
                }
                // Clearing _bytes after the return makes later Bytes reads throw. It also turns a
                // second Dispose into a logged no-op, so one wrapper never returns its array
                // twice.
                _parent._arrayPool.Return(_bytes);
                _bytes = null;
                Length = 0;
            }
        }
    }
}
