/*
 * Builds the handlers used in a connection pipeline. The shared services (buffer factory, proto
 * and HTTP serializers, mapper and build configuration) are injected once and passed to every
 * handler this factory creates. The caller supplies the per-call values: the logger factory, the
 * throw flag and the handshake generator. Each Create method returns a new instance, and this
 * class keeps no state apart from the injected services.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Handlers.Inbound;
using Mobile.Connection.Handlers.Outbound;
using Mobile.Connection.Handlers.Outbound.Handshake;
using Mobile.Connection.Http;
using Mobile.Connection.Serialization;
using Mobile.Domain.Application.Configuration;
using Core.Container.Attributes;

namespace Mobile.Connection.Handlers
{
    [Export(typeof(IConnectionPipelineHandlerFactory))]
    public sealed class ConnectionPipelineHandlerFactory : IConnectionPipelineHandlerFactory
    {
        private readonly IConnectionBufferFactory _connectionBufferFactory;
        private readonly IProtoMessageSerializer _protoMessageSerializer;
        private readonly IHttpTextSerializer _httpTextSerializer;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IProtoMessageMapper _protoMessageMapper;

        public ConnectionPipelineHandlerFactory(
            IConnectionBufferFactory connectionBufferFactory,
            IProtoMessageSerializer protoMessageSerializer,
            IHttpTextSerializer httpTextSerializer,
            IBuildConfiguration buildConfiguration, IProtoMessageMapper protoMessageMapper)
        {
            _connectionBufferFactory = connectionBufferFactory;
            _protoMessageSerializer = protoMessageSerializer;
            _httpTextSerializer = httpTextSerializer;
            _buildConfiguration = buildConfiguration;
            _protoMessageMapper = protoMessageMapper;
        }

        /// <summary>
        /// The logger is requested for the handler's own type, so its output is attributed to the
        /// handler rather than to this factory. The shouldThrow flag is passed through unchanged
        /// and is the handler's first argument.
        /// </summary>
        public IBytesToProtoOrProtoMessageHandler CreateBytesToProtoOrProtoMessageHandler(LoggerFactory loggerFactory, bool shouldThrow)
        {
            return new BytesToProtoOrProtoMessageHandler(
                shouldThrow,
                _connectionBufferFactory,
                _protoMessageSerializer,
                _protoMessageMapper,
                _buildConfiguration,
                loggerFactory.GetLogger<BytesToProtoOrProtoMessageHandler>());
        }

        /// <summary>
        /// The outbound conversion needs only the proto serializer, so no logger or buffer is
        /// involved here.
        /// </summary>
        public IProtoMessageToBytesHandler CreateProtoMessageToBytesHandler()
        {
            return new ProtoMessageToBytesHandler(_protoMessageSerializer);
        }

        /// <summary>
        /// The handshake generator is supplied per call, so each connection can bring its own
        /// handshake content while all of them share one text serializer.
        /// </summary>
        public IUpgradeToProtobufHandshakeHandler CreateUpgradeToProtobufHandshakeHandler(IUpgradeToProtobufHandshakeGenerator handshakeGenerator, LoggerFactory loggerFactory)
        {
            return new UpgradeToProtobufHandshakeHandler(handshakeGenerator, _httpTextSerializer, loggerFactory.GetLogger<UpgradeToProtobufHandshakeHandler>());
        }
    }
}
