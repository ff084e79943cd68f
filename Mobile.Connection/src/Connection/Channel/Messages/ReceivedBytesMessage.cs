/*
 * Inbound pipeline message that owns the buffer of received bytes and disposes it in Dispose. If
 * the message is finalized instead, an error is logged and the buffer is left alone, since
 * Dispose(false) returns before reaching it.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Connection.Services;

namespace Mobile.Connection.Connection.Channel.Messages
{
    public class ReceivedBytesMessage : IInboundPipelineMessage, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ReceivedBytesMessage));

        public ReceivedBytesMessage(IBuffer buffer)
        {
            Buffer = buffer;
        }

        public IBuffer Buffer { get; }

        ~ReceivedBytesMessage()
        {
            _logger.Error($"You should always {nameof(Dispose)} of {nameof(ReceivedBytesMessage)}");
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
