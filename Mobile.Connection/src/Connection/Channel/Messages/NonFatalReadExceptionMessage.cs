/*
 * Inbound pipeline message whose only content is an IOException, exposed read-only through
 * Exception.
 */
using System.IO;

namespace Mobile.Connection.Connection.Channel.Messages
{
    public class NonFatalReadExceptionMessage : IInboundPipelineMessage
    {
        public NonFatalReadExceptionMessage(IOException exception)
        {
            Exception = exception;
        }

        public IOException Exception { get; }
    }
}
