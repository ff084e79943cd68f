/*
 * Turns raw inbound bytes into decoded response and event messages. Each ReceivedBytesMessage is
 * appended to a single connection buffer that lives as long as the handler. Every frame the buffer
 * extracts is deserialized and unwrapped from a ProtoMessage envelope where it is one. Each
 * decoded frame is sent downstream as a ReceivedResponseOrEventPipelineMessage, and the raw bytes
 * message is forwarded after them. A DisconnectedMessage clears the buffer. Frames that fail to
 * decode or carry an unknown payload type are logged and dropped, except that exceptions from
 * payload decoding are rethrown when throwing is enabled or test tools are shown.
 */
using System;
using System.Linq;
using Mobile.Domain.Application.Configuration;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.Network;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Serialization;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Connection.Handlers.Inbound
{
    internal class BytesToProtoOrProtoMessageHandler : IBytesToProtoOrProtoMessageHandler
    {
        /// <summary>
        /// shouldThrow, together with the build configuration's ShowTestTools, decides whether an
        /// exception thrown while decoding a ProtoMessage payload leaves the handler or is only
        /// logged.
        /// </summary>
        public BytesToProtoOrProtoMessageHandler(
            bool shouldThrow,
            IConnectionBufferFactory connectionBufferFactory,
            IProtoMessageSerializer protoMessageSerializer,
            IProtoMessageMapper protoMessageMapper,
            IBuildConfiguration buildConfiguration,
            ILogger logger)
        {
            _shouldThrow = shouldThrow;
            _protoMessageSerializer = protoMessageSerializer;
            _protoMessageMapper = protoMessageMapper;
            _buildConfiguration = buildConfiguration;
            _logger = logger;

            // The buffer is created once per handler instance and holds bytes across calls. Append
            // adds each read to it, and in this handler only Reset, on disconnect, clears it.
            _connectionBuffer = connectionBufferFactory.CreateConnectionBufferForNewFrameProtocol();
        }

        /// <inheritdoc />
        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            switch (message)
            {
                case ReceivedBytesMessage receivedBytesMessage:
                    HandleReceivedBytesMessage(context, receivedBytesMessage);
                    // The raw bytes message still goes downstream after the decoded messages sent
                    // from it, so later handlers receive both.
                    context.SendInboundStream(message);
                    break;
                case DisconnectedMessage:
                    // Clearing the buffer here keeps bytes left over from the closed connection
                    // from being combined with bytes of the next one.
                    HandleDisconnectedMessage();
                    context.SendInboundStream(message);
                    break;
                default:
                    context.SendInboundStream(message);
                    break;
            }
        }

        private void HandleDisconnectedMessage()
        {
            _connectionBuffer.Reset();
        }

        private void HandleReceivedBytesMessage(
            IPipelineHandlerContext context,
            ReceivedBytesMessage receivedBytesMessage)
        {
            _connectionBuffer.Append(receivedBytesMessage.Buffer);

            // ToArray collects every extracted frame before any of them is deserialized or sent
            // downstream.
            foreach (var response in _connectionBuffer.ExtractMessages().ToArray())
            {
                var protoObject = _protoMessageSerializer.DeserializeProtoObjectNew(response);

                // A null result skips only this frame; the loop continues with the remaining
                // frames.
                if (protoObject == null)
                {
                    _logger.Warn("Deserialization failed. Message will be skipped");
                    continue;
                }

                var receivedResponseOrEventPipelineMessage = CreatePipelineMessage(protoObject);

                if (receivedResponseOrEventPipelineMessage != null)
                {
                    context.SendInboundStream(receivedResponseOrEventPipelineMessage);
                }
            }
        }

        private ReceivedResponseOrEventPipelineMessage? CreatePipelineMessage(object? protoObject)
        {
            // A ProtoMessage is an envelope whose payload is decoded by its payload type. Any
            // other object is treated as the final message and passed on with a null client
            // message id.
            if (protoObject is Core.Protobuf.Common.ProtoMessage protoMessage)
            {
                return DeserializeContentAndCreatePipelineMessage(protoMessage);
            }

            return new ReceivedResponseOrEventPipelineMessage(protoObject!, null);
        }

        private ReceivedResponseOrEventPipelineMessage? DeserializeContentAndCreatePipelineMessage(
            Core.Protobuf.Common.ProtoMessage? message)
        {
            // Unknown payload types are dropped before the lookup, so GetTypeByPayloadType is only
            // called with a type the mapper contains.
            if (!_protoMessageMapper.Contains(message.PayloadType))
            {
                _logger.Warn("Message with class id {0} is not recognized.", message.PayloadType);
                return null;
            }

            try
            {
                var type = _protoMessageMapper.GetTypeByPayloadType(message.PayloadType);
                var protoObject = _protoMessageSerializer.DeserializeProtoObject(message, type);
                if (protoObject == null)
                {
                    _logger.Warn("Deserialization failed. Message will be skipped");
                    return null;
                }

                // An empty id becomes null, so downstream code only has to test for null. For
                // example, "" gives null and "abc" stays "abc".
                var clientMsgId = string.IsNullOrEmpty(message.ClientMsgId) ? null : message.ClientMsgId;
                return new ReceivedResponseOrEventPipelineMessage(protoObject, clientMsgId);
            }
            catch (Exception ex)
            {
                // The rethrown exception wraps the original one and propagates out of
                // HandleInboundStream. The remaining frames of this read are then not processed,
                // and the raw bytes message is not forwarded.
                if (_shouldThrow || _buildConfiguration.ShowTestTools)
                {
                    throw new Exception("Deserialization failed",ex);
                }

                _logger.Warn(
                    ex,
                    "Internal data of ProtoMessage can not be deserialized. This message will be skipped"
                );

                return null;
            }
        }

        private readonly bool _shouldThrow;
        private readonly IConnectionBuffer _connectionBuffer;
        private readonly IProtoMessageSerializer _protoMessageSerializer;
        private readonly IProtoMessageMapper _protoMessageMapper;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ILogger _logger;
    }
}
