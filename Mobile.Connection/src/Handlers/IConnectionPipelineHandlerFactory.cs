/*
 * Declares one factory for three connection pipeline handlers, each returned through its own
 * interface. Only the inbound byte handler takes a throw flag, and only the handshake handler
 * takes a generator.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Handlers.Inbound;
using Mobile.Connection.Handlers.Outbound;
using Mobile.Connection.Handlers.Outbound.Handshake;

namespace Mobile.Connection.Handlers
{
    public interface IConnectionPipelineHandlerFactory
    {
        IBytesToProtoOrProtoMessageHandler CreateBytesToProtoOrProtoMessageHandler(LoggerFactory loggerFactory, bool shouldThrow);

        IProtoMessageToBytesHandler CreateProtoMessageToBytesHandler();

        /// <summary>
        /// Both the CId and server generator interfaces derive from
        /// IUpgradeToProtobufHandshakeGenerator, so either can be passed here.
        /// </summary>
        IUpgradeToProtobufHandshakeHandler CreateUpgradeToProtobufHandshakeHandler(IUpgradeToProtobufHandshakeGenerator handshakeGenerator, LoggerFactory loggerFactory);
    }
}
