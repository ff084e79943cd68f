/*
 * Keeps the socket reading. Every inbound message except raw received bytes is passed on, and some
 * messages also send an outbound request to start the next read. A connection starts the first
 * read. Received bytes are first released back outbound, and then a new read is requested. A
 * non-fatal read error simply requests another read. Any other message type requests no read.
 */
using Core.Container.Attributes;
using Core.Protobuf;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.Pipelines;

namespace Mobile.Connection.Handlers.InboundAndOutbound.ReadLoop
{
    [Export(InstanceKind.Transient, typeof(IReadLoopInboundHandler))]
    public class ReadLoopInboundHandler : IReadLoopInboundHandler
    {
        /// <summary>
        /// One StartReadMessage instance is reused for every read request this handler sends.
        /// </summary>
        private readonly StartReadMessage _startReadMessage;

        public ReadLoopInboundHandler()
        {
            _startReadMessage = new StartReadMessage();
        }

        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            if (!(message is ReceivedBytesMessage))
                // ReceivedBytesMessage contains non-thread-safe protobuf data buffer inside and
                // should be used through the pipeline carefully only for its full-read reason.
                // We should not pass this message out of the pipeline.
                context.SendInboundStream(message);

            // Forwarding has already happened above, so the outbound requests below follow the
            // inbound pass of the same message.
            switch (message)
            {
                // When we connected, we starting waiting for input data.
                case ConnectedMessage _ :
                    // It's normal, don't unsubscribe.
                    context.SendOutboundStream(_startReadMessage);

                    break;

                // We successfully read bytes, but need to free buffer before waiting for new messages.
                case ReceivedBytesMessage receivedBytesMessage:
                    // Free received parsed messages. Without this, we'll get memory leaks.
                    context.SendOutboundStream(new ReceivedBytesHandledMessage(receivedBytesMessage));
                    // It's normal, nothing to unsubscribe.
                    context.SendOutboundStream(_startReadMessage);

                    break;
                
                case NonFatalReadExceptionMessage _ :
                    // It's normal, just wait for a new portion of data.
                    context.SendOutboundStream(_startReadMessage);

                    break;
            }
        }
    }
}
