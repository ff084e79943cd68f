/*
 * Assembles a connection pipeline. The constructor builds one message mapper, and every pipeline
 * this factory instance creates uses it. Each Create call builds new handlers and wires an
 * outbound chain and an inbound chain; the inbound chain ends in the caller's final handler. The
 * pipeline is then built. Services such as the main-thread dispatcher, task schedulers and proto
 * object logger go into every pipeline, while each handler's logger comes from the loggerFactory
 * passed to that Create call. The network channel is made last, from the built pipeline, and
 * attached to it before the pipeline is returned.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading;
using Core.Tools.Tasks;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Handlers;
using Mobile.Connection.Handlers.Inbound;
using Mobile.Connection.Handlers.InboundAndOutbound.ReadLoop;
using Mobile.Connection.Handlers.Outbound;
using Mobile.Connection.Handlers.Outbound.Handshake;
using Mobile.Connection.Log;
using Mobile.Domain.Application.Configuration;

namespace Mobile.Connection.Connection.PipelineFactories
{
    /// <summary>
    /// Transient, but every Create call still builds a fully separate pipeline with new handlers.
    /// </summary>
    [Export(typeof(ICIdPipelineFactory), InstanceKind.Transient)]
    public class CIdPipelineFactory : ICIdPipelineFactory
    {
        /// <summary>
        /// All fields are set once in the constructor and only read by Create. Pipelines from one
        /// factory instance therefore share these services while getting their own handlers.
        /// </summary>
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly INetworkChannelFactory _networkChannelFactory;
        private readonly IConnectionPipelineHandlerFactory _pipelineHandlerFactory;
        private readonly IProtoMessageMapper _protoMessageMapper;
        private readonly IProtoObjectLogger _protoObjectLogger;
        /// <summary>
        /// Both this handler and SentMessageLogHandler receive the same shared mapper, so the
        /// outbound handlers of a pipeline work from one mapping.
        /// </summary>
        private readonly IFactory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler> _protoToProtoMessageHandlerFactory;
        /// <summary>
        /// Called once per Create; the handler it yields is added only to the inbound chain.
        /// </summary>
        private readonly IFactory<IReadLoopInboundHandler> _readLoopInboundOutboundHandlerFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;
        private readonly ICIdUpgradeToProtobufHandshakeGenerator _upgradeToProtobufHandshakeGenerator;

        /// <summary>
        /// The hub types provider is used only to build the mapper and is not stored.
        /// </summary>
        public CIdPipelineFactory(
            IFactory<IProtoMessageTypesProvider, IProtoMessageMapper> protoMessageMapperFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IProtoObjectLogger protoObjectLogger,
            ITaskSchedulersProvider taskSchedulersProvider,
            IFactory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler> protoToProtoMessageHandlerFactory,
            INetworkChannelFactory networkChannelFactory,
            IConnectionPipelineHandlerFactory pipelineHandlerFactory,
            IProtoMessageTypesProvider hubProtoMessageTypesProvider,
            IFactory<IReadLoopInboundHandler> readLoopInboundOutboundHandlerFactory,
            ICIdUpgradeToProtobufHandshakeGenerator upgradeToProtobufHandshakeGenerator, 
            IBuildConfiguration buildConfiguration)
        {
            // The message mapper is built once from the hub type mapping and shared by all
            // pipelines this factory creates.
            _protoMessageMapper = protoMessageMapperFactory.Create(hubProtoMessageTypesProvider);
            _mainThreadDispatcher = mainThreadDispatcher;
            _protoObjectLogger = protoObjectLogger;
            _taskSchedulersProvider = taskSchedulersProvider;
            _protoToProtoMessageHandlerFactory = protoToProtoMessageHandlerFactory;
            _networkChannelFactory = networkChannelFactory;
            _pipelineHandlerFactory = pipelineHandlerFactory;
            _readLoopInboundOutboundHandlerFactory = readLoopInboundOutboundHandlerFactory;
            _upgradeToProtobufHandshakeGenerator = upgradeToProtobufHandshakeGenerator;
            _buildConfiguration = buildConfiguration;
        }

        /// <summary>
        /// Outbound order: enqueue onto the thread pool, log, map proto objects to proto messages,
        /// then serialize to bytes.
        /// </summary>
        public IPipeline Create(IInboundHandler finalHandler, LoggerFactory loggerFactory)
        {
            var sentMessageLogHandler = new SentMessageLogHandler(_protoMessageMapper, loggerFactory, _protoObjectLogger);
            // The logger is scoped to the concrete ProtoToProtoMessageHandler type, even though
            // the instance comes from the injected factory.
            var protoToProtoMessageHandler =
                _protoToProtoMessageHandlerFactory.Create(_protoMessageMapper,
                    loggerFactory.GetLogger<ProtoToProtoMessageHandler>());
            // The same enqueue handler is added to both chains, so outbound and inbound work both
            // leave the caller's thread.
            var enqueueOutboundHandler = new EnqueueHandler(_taskSchedulersProvider.ThreadPool, loggerFactory.GetLogger<EnqueueHandler>());
            var bytesToProtoMessageHandler =
                _pipelineHandlerFactory.CreateBytesToProtoOrProtoMessageHandler(loggerFactory, false);
            var protoMessageToBytesHandler = _pipelineHandlerFactory.CreateProtoMessageToBytesHandler();
            var readLoopInboundOutboundHandler = _readLoopInboundOutboundHandlerFactory.Create();
            // Each Add call returns the builder, so the handlers are chained in the order they are
            // written here.
            var pipelineBuilder = PipelineBuilder.Create();
            pipelineBuilder.AddOutboundStreamHandler(enqueueOutboundHandler).AddOutboundStreamHandler(sentMessageLogHandler)
                .AddOutboundStreamHandler(protoToProtoMessageHandler).AddOutboundStreamHandler(protoMessageToBytesHandler);

            // The dispatcher is shared across pipelines, but each pipeline gets its own
            // DispatchToMainThreadHandler wrapping it.
            var dispatchToThreadHandler = new DispatchToMainThreadHandler(_mainThreadDispatcher);
            // Only the inbound chain gets this handler; the outbound chain has no handshake step.
            var upgradeToProtobufHandshakeHandler = _pipelineHandlerFactory.CreateUpgradeToProtobufHandshakeHandler(_upgradeToProtobufHandshakeGenerator, loggerFactory);
            // Inbound order matters: the handshake runs before byte decoding, logging comes after
            // decoding, and main-thread dispatch runs last before the final handler.
            pipelineBuilder.AddInboundStreamHandler(enqueueOutboundHandler)
                .AddInboundStreamHandler(upgradeToProtobufHandshakeHandler)
                .AddInboundStreamHandler(bytesToProtoMessageHandler)
                .AddInboundStreamHandler(new ReceivedMessageLogHandler(loggerFactory, _protoObjectLogger, _buildConfiguration))
                .AddInboundStreamHandler(readLoopInboundOutboundHandler)
                .AddInboundStreamHandler(dispatchToThreadHandler)
                .AddInboundStreamHandler(finalHandler);


            // The network channel needs the built pipeline, so it is created afterwards and
            // attached with SetNetworkChannel.
            var pipeline = pipelineBuilder.Build(loggerFactory.GetLogger<Pipeline>());
            // The channel is created from this pipeline and the same loggerFactory. Because
            // SetNetworkChannel runs before the return, callers never receive a pipeline without a
            // channel attached.
            var socketReadWriteHandler = _networkChannelFactory.Create(pipeline, loggerFactory);
            pipeline.SetNetworkChannel(socketReadWriteHandler);

            return pipeline;
        }
    }
}
