/*
 * Converts a SendProtoMessagePipelineMessage, such as ProtoToProtoMessageHandler produces, into
 * bytes. Its ProtoMessage is serialized with SerializeProtoMessageNew and sent on as a
 * SendBytesMessage. The original message is not forwarded, and any other message passes on
 * unchanged.
 */
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Serialization;

namespace Mobile.Connection.Handlers.Outbound
{
    public class ProtoMessageToBytesHandler : IProtoMessageToBytesHandler
    {
        public ProtoMessageToBytesHandler(IProtoMessageSerializer protoMessageSerializer)
        {
            _protoMessageSerializer = protoMessageSerializer;
        }

        /// <inheritdoc />
        public void HandleOutboundStream(IOutboundHandlerContext context, IOutboundPipelineMessage message)
        {
            if (message is SendProtoMessagePipelineMessage sendProtoMessagePipelineMessage)
            {
                HandleProtoMessagePipelineMessage(context, sendProtoMessagePipelineMessage);
                return;
            }

            context.SendOutboundStream(message);
        }

        private void HandleProtoMessagePipelineMessage(
            IPipelineHandlerContext context,
            SendProtoMessagePipelineMessage message)
        {
            var transformed = new SendBytesMessage(
                _protoMessageSerializer.SerializeProtoMessageNew(message.ProtoMessage));
            context.SendOutboundStream(transformed);
        }

        private readonly IProtoMessageSerializer _protoMessageSerializer;
    }
}
