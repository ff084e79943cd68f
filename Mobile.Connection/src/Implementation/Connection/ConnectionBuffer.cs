/*
 * Accumulates raw received bytes in one growing MemoryStream and cuts complete messages off its
 * front. Append always writes at the end. ExtractMessages asks the recognizer for the length of
 * each complete message, starting at offset 0, and copies each one out. Any leftover partial bytes
 * are then moved to the front, so the next append continues them. Reset drops everything buffered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Mobile.Connection.Connection.Network;
using Mobile.Connection.Connection.Services;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Connection.Implementation.Connection
{
    public class ConnectionBuffer : IConnectionBuffer
    {
        public const int InitialBufferCapacity = 65535;
        
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ConnectionBuffer");
        private readonly MemoryStream _stream;
        private readonly IIncomingMessageRecognizer _incomingMessageRecognizer;
        private readonly IMemoryStreamService _memoryStreamService;

        public ConnectionBuffer(IIncomingMessageRecognizer incomingMessageRecognizer, IMemoryStreamService memoryStreamService)
        {
            _memoryStreamService = memoryStreamService;
            _incomingMessageRecognizer = incomingMessageRecognizer;
            _stream = new MemoryStream(InitialBufferCapacity);
        }

        public IEnumerable<byte[]> ExtractMessages()
        {
            var result = new List<byte[]>();
            var position = 0;

            // The loop stops at the first frame that is incomplete or whose header cannot yet be
            // read.
            while (_incomingMessageRecognizer.TryReadMessage(_stream, position, (int)_stream.Length, out var messageLength))
            {
                var bytes = new byte[messageLength];
                _stream.Seek(position, SeekOrigin.Begin);
                _stream.Read(bytes, 0, messageLength);

                position += messageLength;
                result.Add(bytes);
            }

            // Example: with 10 buffered bytes holding one 6-byte message plus 4 partial bytes,
            // position is 6, and packing leaves the 4 bytes at the front with length 4.
            if (position > 0)
            {
                Pack(position);
            }

            return result;
        }

        public void Append(IBuffer buffer)
        {
            Append(buffer.Bytes, buffer.Length);
        }

        public void Reset()
        {
            _stream.SetLength(0);
        }

        public void Append(byte[] data)
        {
            Append(data, data.Length);
        }

        private void Append(byte[] data, int bytesToAppend)
        {
            _stream.Seek(0, SeekOrigin.End);
            var finalLength = (int) _stream.Length + bytesToAppend;
            if (finalLength > _stream.Capacity)
            {
                // Capacity at least doubles. Example: capacity 65535, length 65000, appending 1000
                // gives a new capacity of 131070.
                _stream.Capacity = Math.Max(finalLength, _stream.Capacity * 2);
            }
            _stream.Write(data, 0, bytesToAppend);
        }

        private void Pack(int extractedMessagesLength)
        {
            var restLength = (int) _stream.Length - extractedMessagesLength;
            if (restLength > 0)
            {
                _stream.Seek(0, SeekOrigin.Begin);
                // The unextracted tail is copied from its offset in the underlying array to the
                // start, and SetLength then trims the stream to it.
                _stream.Write(_memoryStreamService.GetBuffer(_stream), extractedMessagesLength, restLength);
            }
            // A negative remainder would mean more bytes were consumed than stored. It is logged
            // as an error and the buffer is emptied.
            if(restLength < 0)
            {
                _logger.Info("XT-7076. restLength = {0}. Stream.Length = {1}, extractedMessagesLength = {2}", restLength, _stream.Length, extractedMessagesLength);
                _logger.Error("XT-7076");
                restLength = 0;
            }

            _stream.SetLength(restLength);
        }
    }
}
