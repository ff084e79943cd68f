/*
 * Outbound pipeline message that owns a buffer of bytes to send, and Dispose releases that buffer.
 * If the message is finalized without Dispose, only an error is logged, because Dispose(false)
 * skips the buffer. Whoever ends up holding the message must dispose it.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Connection.Services;

namespace Mobile.Connection.Connection.Channel.Messages
{
    public class SendBytesMessage : IOutboundPipelineMessage, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SendBytesMessage));

        public SendBytesMessage(IBuffer buffer)
        {
            Buffer = buffer;
        }

        public IBuffer Buffer { get; }

        ~SendBytesMessage()
        {
            _logger.Error($"You should always {nameof(Dispose)} of {nameof(SendBytesMessage)}");
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposing) return;

            Buffer.Dispose();
        }
    }
}
