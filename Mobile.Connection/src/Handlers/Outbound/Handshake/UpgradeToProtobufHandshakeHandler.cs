/*
 * Starts the protobuf upgrade as soon as a connection is made. On a ConnectedMessage, it builds
 * the handshake for the remote endpoint's HTTPS URL, encodes it and sends it outbound as a
 * SendBytesMessage. It then forwards the ConnectedMessage inbound as well, and all other messages
 * simply pass through. The injected generator decides which Proxy-Protocol the handshake names.
 */
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Connection.Services;
using Mobile.Connection.Extensions;
using Mobile.Connection.Http;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Connection.Handlers.Outbound.Handshake
{
    internal sealed class UpgradeToProtobufHandshakeHandler : IUpgradeToProtobufHandshakeHandler
    {
        public UpgradeToProtobufHandshakeHandler(
            IUpgradeToProtobufHandshakeGenerator upgradeToProtobufHandshakeGenerator,
            IHttpTextSerializer httpTextSerializer,
            ILogger logger)
        {
            _upgradeToProtobufHandshakeGenerator = upgradeToProtobufHandshakeGenerator;
            _httpTextSerializer = httpTextSerializer;
            _logger = logger;
        }

        /// <inheritdoc />
        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            if (message is ConnectedMessage connectedMessage)
            {
                var url = connectedMessage.RemoteEndPoint.GetHttpsConnectionUrl();
                _logger.Info("Generating handshake for url: " + url);
                var handshake = _upgradeToProtobufHandshakeGenerator.GenerateHandshake(url);
                var buffer = _httpTextSerializer.Serialize(handshake);
                _logger.Info("Sending upgrade to protobuf handshake:\n" + handshake);
                // The handshake is sent outbound before later inbound handlers see the connected
                // message.
                context.SendOutboundStream(new SendBytesMessage(new PlainBuffer(buffer)));
            }

            context.SendInboundStream(message);
        }

        private readonly IHttpTextSerializer _httpTextSerializer;
        private readonly ILogger _logger;
        private readonly IUpgradeToProtobufHandshakeGenerator _upgradeToProtobufHandshakeGenerator;
    }
}
