/*
 * Outbound pipeline message that owns a ReceivedBytesMessage; disposing it also disposes that
 * message and therefore its buffer. If Dispose is never called, the finalizer only logs an error,
 * because Dispose(false) returns early and the wrapped message is not disposed from here.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Connection.Connection.Channel.Messages
{
    public class ReceivedBytesHandledMessage : IOutboundPipelineMessage, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ReceivedBytesHandledMessage));

        private readonly ReceivedBytesMessage _handledMessage;

        public ReceivedBytesHandledMessage(ReceivedBytesMessage handledMessage)
        {
            _handledMessage = handledMessage;
        }

        ~ReceivedBytesHandledMessage()
        {
            _logger.Error($"You should always {nameof(Dispose)} of {nameof(ReceivedBytesHandledMessage)}");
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

            _handledMessage.Dispose();
        }
    }
}
