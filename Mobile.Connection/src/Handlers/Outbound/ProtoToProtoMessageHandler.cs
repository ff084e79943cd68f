/*
 * Wraps outbound requests in the ProtoMessage envelope. A SendRequestMessage whose request type
 * the mapper knows is wrapped with its payload type and CmdId and sent on as a
 * SendProtoMessagePipelineMessage. A request of unknown type is logged as a warning and dropped.
 * In both cases the original request is not forwarded, while every other message passes through as
 * is.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Serialization;
using Core.Protobuf.Common;

namespace Mobile.Connection.Handlers.Outbound
{
    [Export(InstanceKind.Transient, typeof(IProtoToProtoMessageHandler))]
    public class ProtoToProtoMessageHandler : IProtoToProtoMessageHandler
    {
        public ProtoToProtoMessageHandler(
            IProtoMessageMapper protoMessageMapper,
            IProtoMessageSerializer protoMessageSerializer,
            ILogger logger)
        {
            _logger = logger;
            _protoMessageMapper = protoMessageMapper;
            _protoMessageSerializer = protoMessageSerializer;
        }

        /// <inheritdoc />
        public void HandleOutboundStream(IOutboundHandlerContext context, IOutboundPipelineMessage message)
        {
            if (message is SendRequestMessage sendRequestMessage)
            {
                var request = sendRequestMessage.ProtoRequest;
                // This check comes first so that GetPayloadTypeForMessage in MakeProtoMessage is
                // only asked about mapped types.
                if (_protoMessageMapper.HasPayloadType(request))
                {
                    var protoMessagePipelineMessage =
                        new SendProtoMessagePipelineMessage(MakeProtoMessage(request, sendRequestMessage.CmdId));
                    context.SendOutboundStream(protoMessagePipelineMessage);
                }
                else
                {
                    LogUnrecognizedMessage(request);
                }

                // Returning here stops the SendRequestMessage itself from continuing down the
                // outbound stream, whether it was wrapped or dropped.
                return;
            }

            context.SendOutboundStream(message);
        }

        private void LogUnrecognizedMessage(object message)
        {
            _logger.Warn("Message of type {0} is not recognized.", message.GetType());
        }

        /// <summary>
        /// cmdId may be null and is passed to the serializer as is.
        /// </summary>
        private ProtoMessage MakeProtoMessage(object protoObject, string? cmdId)
        {
            var payloadType = _protoMessageMapper.GetPayloadTypeForMessage(protoObject);
            return _protoMessageSerializer.WrapInProtoMessage(protoObject, cmdId, payloadType);
        }

        private readonly ILogger _logger;
        private readonly IProtoMessageMapper _protoMessageMapper;
        private readonly IProtoMessageSerializer _protoMessageSerializer;
    }
}
