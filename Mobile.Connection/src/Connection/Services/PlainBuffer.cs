/*
 * Wraps an existing array as an IBuffer with no pooling. Length is the whole array's length.
 * Dispose only drops the reference: afterwards Bytes and Length both throw
 * ObjectDisposedException, and a second Dispose is logged and ignored.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Connection.Connection.Services
{
    public class PlainBuffer : IBuffer
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PlainBuffer));
        private byte[] _bytes;

        public PlainBuffer(byte[] bytes)
        {
            _bytes = bytes;
        }

        public byte[] Bytes => _bytes ?? throw new ObjectDisposedException("PlainBuffer");

        public int Length => Bytes.Length;

        public void Dispose()
        {
            if (_bytes == null)
            {
                _logger.DevError("Double dispose is prohibited for PlainBuffer");
                return;
            }
            _bytes = null;
        }
    }
}
