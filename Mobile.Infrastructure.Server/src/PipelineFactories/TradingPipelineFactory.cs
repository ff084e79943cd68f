/*
 * Builds the trading connection pipeline from injected factories. It creates one set of handlers
 * per call, then registers an outbound chain and an inbound chain on one builder. The chains end
 * in byte conversion (outbound) and in the caller's final handler (inbound). It builds the
 * pipeline, creates a network channel for it, and attaches the channel before returning. The
 * enqueue and ping handlers are single instances shared by both chains. Every handler is created
 * fresh on each call, so pipelines share no handler state.
 */
using Mobile.Connection;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Handlers;
using Mobile.Connection.Handlers.Inbound;
using Mobile.Connection.Handlers.InboundAndOutbound.PingHandlers;
using Mobile.Connection.Handlers.InboundAndOutbound.ReadLoop;
using Mobile.Connection.Handlers.Outbound;
using Mobile.Connection.Handlers.Outbound.Handshake;
using Mobile.Connection.Log;
using Mobile.Domain.Application.Configuration;
using Mobile.Infrastructure.Server.Handlers.Inbound;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading;
using Core.Tools.Time;
using Core.Tools.Tasks;

namespace Mobile.Infrastructure.Server.PipelineFactories
{
	[Export(InstanceKind.Singleton, typeof (ITradingPipelineFactory))]
	public class TradingPipelineFactory : ITradingPipelineFactory
	{
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IFactory<LoggerFactory, ISentMessageLogHandler> _logHandlerFactory;
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly INetworkChannelFactory _networkChannelFactory;
		private readonly IConnectionPipelineHandlerFactory _pipelineHandlerFactory;
		private readonly IServerUpgradeToProtobufHandshakeGenerator _protobufHandshakeGenerator;
		private readonly IProtoMessageMapper _protoMessageMapper;
		private readonly IProtoObjectLogger _protoObjectLogger;
		private readonly IFactory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler> _protoToProtoMessageHandlerFactory;
		private readonly IFactory<IReadLoopInboundHandler> _readLoopInboundOutboundHandlerFactory;
		private readonly IStopwatchFactory _stopwatchFactory;
		private readonly ITaskSchedulersProvider _taskSchedulersProvider;
		private readonly ITradingPingResponseFactory _tradingPingResponseFactory;

		public TradingPipelineFactory(IProtoMessageMapper protoMessageMapper,
		                              IMainThreadDispatcher mainThreadDispatcher, IProtoObjectLogger protoObjectLogger,
		                              ITaskSchedulersProvider taskSchedulersProvider,
		                              IFactory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler> protoToProtoMessageHandlerFactory,
		                              IFactory<LoggerFactory, ISentMessageLogHandler> logHandlerFactory,
		                              INetworkChannelFactory networkChannelFactory,
		                              IStopwatchFactory stopwatchFactory,
		                              IConnectionPipelineHandlerFactory pipelineHandlerFactory,
		                              ITradingPingResponseFactory tradingPingResponseFactory,
		                              IServerUpgradeToProtobufHandshakeGenerator protobufHandshakeGenerator,
		                              IFactory<IReadLoopInboundHandler> readLoopInboundOutboundHandlerFactory,
		                              IBuildConfiguration buildConfiguration)
		{
			_tradingPingResponseFactory = tradingPingResponseFactory;
			_protoMessageMapper = protoMessageMapper;
			_mainThreadDispatcher = mainThreadDispatcher;
			_protoObjectLogger = protoObjectLogger;
			_taskSchedulersProvider = taskSchedulersProvider;
			_protoToProtoMessageHandlerFactory = protoToProtoMessageHandlerFactory;
			_logHandlerFactory = logHandlerFactory;
			_networkChannelFactory = networkChannelFactory;
			_stopwatchFactory = stopwatchFactory;
			_pipelineHandlerFactory = pipelineHandlerFactory;
			_protobufHandshakeGenerator = protobufHandshakeGenerator;
			_readLoopInboundOutboundHandlerFactory = readLoopInboundOutboundHandlerFactory;
			_buildConfiguration = buildConfiguration;
		}

		/// <summary>
		///     DO NOT CHANGE THE ORDER OF CHAIN!!!
		/// </summary>
		public IPipeline Create(IInboundHandler finalHandler, LoggerFactory loggerFactory)
		{
			// Every handler created here gets loggers from the caller's loggerFactory, so each
			// pipeline's log output follows that factory.
			var logHandler = _logHandlerFactory.Create(loggerFactory);
			var protoMessageHandler = _protoToProtoMessageHandlerFactory.Create(_protoMessageMapper,
				loggerFactory.GetLogger<ProtoToProtoMessageHandler>());
			// Placed first in both chains, so inbound and outbound messages are both handed to the
			// thread-pool scheduler before any other handling.
			var enqueueHandler = new EnqueueHandler(_taskSchedulersProvider.ThreadPool,
				loggerFactory.GetLogger<EnqueueHandler>());
			var inboundHandler = _pipelineHandlerFactory.CreateBytesToProtoOrProtoMessageHandler(loggerFactory, true);
			// This one instance sits in both chains, so any timing it measures on outbound traffic
			// is visible when the matching inbound response passes through.
			var pingHandler = new PingHandler(_stopwatchFactory, _tradingPingResponseFactory);
			var outboundHandler = _pipelineHandlerFactory.CreateProtoMessageToBytesHandler();
			var readLoopHandler = _readLoopInboundOutboundHandlerFactory.Create();

			var builder = PipelineBuilder.Create();
			// Outbound list: the proto-message-to-bytes handler comes last, after ping handling,
			// sent-message logging and proto-to-proto mapping.
			builder
				.AddOutboundStreamHandler(enqueueHandler)
				.AddOutboundStreamHandler(pingHandler)
				.AddOutboundStreamHandler(logHandler)
				.AddOutboundStreamHandler(protoMessageHandler)
				.AddOutboundStreamHandler(outboundHandler);

			// Holds the main thread dispatcher and sits directly before finalHandler, after the
			// read-loop handler.
			var dispatchToMainThreadHandler = new DispatchToMainThreadHandler(_mainThreadDispatcher);
			var generateAuthenticatedMessageForTradeHandler = new GenerateAuthenticatedMessageForTradingHandler();

			// Comes right after enqueueing and before the bytes-to-proto handler in the inbound
			// chain, where the raw stream is still unparsed.
			var protobufHandshakeHandler =
				_pipelineHandlerFactory.CreateUpgradeToProtobufHandshakeHandler(_protobufHandshakeGenerator, loggerFactory);

			// Inbound list: received messages are logged after parsing and before ping handling
			// and authenticated-message generation.
			builder
				.AddInboundStreamHandler(enqueueHandler)
				.AddInboundStreamHandler(protobufHandshakeHandler)
				.AddInboundStreamHandler(inboundHandler)
				.AddInboundStreamHandler(new ReceivedMessageLogHandler(loggerFactory, _protoObjectLogger, _buildConfiguration))
				.AddInboundStreamHandler(pingHandler)
				.AddInboundStreamHandler(generateAuthenticatedMessageForTradeHandler)
				.AddInboundStreamHandler(readLoopHandler)
				.AddInboundStreamHandler(dispatchToMainThreadHandler)
				.AddInboundStreamHandler(finalHandler);

			var pipeline = builder
				.Build(loggerFactory.GetLogger<Pipeline>());

			// The channel is created from the built pipeline and then set back on it, so the
			// pipeline and its channel refer to each other; the pipeline has no channel until
			// SetNetworkChannel runs.
			var networkChannel = _networkChannelFactory.Create(pipeline, loggerFactory);
			pipeline.SetNetworkChannel(networkChannel);

			return pipeline;
		}
	}
}
