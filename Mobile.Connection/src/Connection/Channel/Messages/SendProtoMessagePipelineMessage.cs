/*
 * Outbound pipeline message wrapping a ProtoMessage, unlike SendRequestMessage, which carries a
 * request object and a command id.
 */
using Core.Protobuf.Common;

namespace Mobile.Connection.Connection.Channel.Messages
{
    public class SendProtoMessagePipelineMessage : IOutboundPipelineMessage
    {
        public SendProtoMessagePipelineMessage(ProtoMessage protoMessage)
        {
            ProtoMessage = protoMessage;
        }

        public ProtoMessage ProtoMessage { get; }
    }
}
