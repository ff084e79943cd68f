/*
 * Inbound message carrying an exception, which PipelineManager forwards unchanged through
 * PipelineFailureMessageReceived.
 */
using System;

namespace Mobile.Connection.Connection.Channel.Messages
{
    public class PipelineFailureMessage : IInboundPipelineMessage
    {
        public PipelineFailureMessage(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
