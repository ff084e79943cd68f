/*
 * Owns one connection pipeline at a time and turns its inbound messages into events. Connect
 * builds a fresh final inbound handler, subscribes to it, creates the pipeline around it and
 * pushes the connect message outbound. Disconnect unsubscribes, pushes a disconnect message
 * through the old pipeline and drops both references, so Connect can run again. Requests go out as
 * SendRequestMessage with a generated command id, and replies come back through the final handler
 * that the returned server request watches. State moves through Connecting, Connected and
 * Authenticated as messages arrive, and it becomes Disconnected only in Disconnect.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Connection.Connection.PipelineFactories;
using Mobile.Connection.Connection.Pipelines;
using Mobile.Connection.Connection.ServerRequests;
using Mobile.Connection.Extensions;
using Mobile.Connection.Maintenance;
using Mobile.Domain.Connection;
using Core.Container;
using Mobile.Connection.Handlers.Inbound;

namespace Mobile.Connection.Connection.PipelineManagement
{
    [Export(typeof(IPipelineManager), InstanceKind.Dependent)]
    public class PipelineManager : IPipelineManager
    {
        private readonly ICommandIdGenerator _cmdIdGenerator;
        private readonly IFactory<IFinalInboundHandler> _finalInboundStreamHandlerFactory;
        private readonly LoggerFactory _loggerFactory;
        private readonly IMaintenanceErrorResponseEventSource _maintenanceErrorResponseEventSource;
        private readonly IPipelineFactory _pipelineFactory;
        private readonly IServerRequestFactory _serverRequestFactory;

        /// <summary>
        /// Set together in Connect and cleared together in Disconnect; a null _pipeline is how the
        /// other methods detect that no connection is open.
        /// </summary>
        private IFinalInboundHandler _finalHandler;
        private IPipeline _pipeline;

        public PipelineManager(LoggerFactory loggerFactory, IPipelineFactory pipelineFactory,
            IFactory<IFinalInboundHandler> finalInboundStreamHandlerFactory, ICommandIdGenerator cmdIdGenerator,
            IServerRequestFactory serverRequestFactory, IMaintenanceModeExitEventSource maintenanceModeExitEventSource,
            IMaintenanceErrorResponseEventSource maintenanceErrorResponseEventSource)
        {
            _loggerFactory = loggerFactory;
            _pipelineFactory = pipelineFactory;
            _finalInboundStreamHandlerFactory = finalInboundStreamHandlerFactory;
            _cmdIdGenerator = cmdIdGenerator;
            _serverRequestFactory = serverRequestFactory;
            _maintenanceErrorResponseEventSource = maintenanceErrorResponseEventSource;

        }

        /// <summary>
        /// Changes only through Connect, Disconnect and the Connected and Authenticated handlers; a
        /// DisconnectedMessage leaves it as it was.
        /// </summary>
        public PipelineConnectionState State { get; private set; }

        public event Action Authenticated;

        public event Action<PipelineFailureMessage> PipelineFailureMessageReceived;

        public event Action<ReceivedResponseOrEventPipelineMessage> PipelineMessageReceived;

        public event Action<ConnectionEndPoint> Connected;

        public event Action<ConnectionEndPoint> Connecting;

        public event Action<DisconnectReason> Disconnected;

        /// <summary>
        /// Throws if a pipeline already exists, so Disconnect must run before connecting again. The
        /// handler is subscribed before the pipeline is created, so nothing the new pipeline
        /// delivers can arrive before this manager is listening.
        /// </summary>
        public void Connect(ConnectToEndPointMessage connectToEndPointMessage)
        {
            if (_pipeline != null)
            {
                throw new InvalidOperationException("Already initialized");
            }

            _finalHandler = _finalInboundStreamHandlerFactory.Create();
            SubscribeToMessages(_finalHandler);
            // Bumped before the pipeline is created, so the new pipeline is built with the
            // factory's version already advanced.
            _loggerFactory.IncrementVersion();
            _pipeline = _pipelineFactory.Create(_finalHandler, _loggerFactory);
            State = PipelineConnectionState.Connecting;
            // Connecting is raised before the connect message is sent, so listeners see it ahead
            // of any Connected event from the same attempt.
            Connecting.Raise(connectToEndPointMessage.RemoteEndPoint);
            SendMessage(connectToEndPointMessage);
        }

        /// <summary>
        /// Also runs when nothing was connected: the null checks skip the unsubscribe and the
        /// disconnect message, but State still becomes Disconnected and the event is still raised.
        /// </summary>
        public void Disconnect(DisconnectReason disconnectReason)
        {
            State = PipelineConnectionState.Disconnected;

            if (_finalHandler != null)
            {
                // Unsubscribing first means that anything the old handler delivers after this
                // point, including replies to the disconnect below, no longer reaches this
                // manager's events.
                UnsubscribeFromMessages(_finalHandler);
            }

            // The disconnect message goes through the old pipeline just before the reference is
            // dropped; after that, the pipeline is no longer reachable from here.
            _pipeline?.SendOutboundStream(new DisconnectMessage());

            _finalHandler = null;
            _pipeline = null;

            _loggerFactory.GetRootLogger().Info($"Pipeline Disposed. Reason: {disconnectReason}");

            Disconnected.Raise(disconnectReason);
        }

        /// <summary>
        /// The message is dropped without an error when no pipeline exists, for example before
        /// Connect or after Disconnect.
        /// </summary>
        public void SendMessage(IOutboundPipelineMessage message)
        {
            _pipeline?.SendOutboundStream(message);
        }

        /// <summary>
        /// Without a pipeline, this returns a request from CreateDisconnectedServerRequest instead
        /// of throwing, and no command id is consumed.
        /// </summary>
        public IServerRequest SendRequest(object request)
        {
            if (_pipeline == null)
            {
                return _serverRequestFactory.CreateDisconnectedServerRequest();
            }

            // Ping requests carry a null cmdId and do not advance the generator. Every other
            // request gets the next id, which goes both into the outbound message and into the
            // server request waiting for the reply.
            var cmdId = request is ProtoProxyPingReq ? null : _cmdIdGenerator.GetNext();

            // The request is bound to the current final handler, which it uses to match the
            // response by cmdId; it listens before the request goes out, so a quick reply is not missed.
            var serverRequest = _serverRequestFactory.CreateServerRequest(cmdId, _finalHandler);
            SendMessage(new SendRequestMessage(request, cmdId));
            return serverRequest;
        }

        /// <summary>
        /// Overrides must stay symmetric with UnsubscribeFromMessages, because Disconnect removes
        /// from the same handler the delegates Connect added; a delegate left attached would keep
        /// raising this manager's events.
        /// </summary>
        protected virtual void SubscribeToMessages(IFinalInboundHandler finalHandler)
        {
            finalHandler.On<AuthenticatedMessage>().Received += OnAuthenticatedMessage;
            finalHandler.On<PipelineFailureMessage>().Received += OnPipelineFailureMessage;
            finalHandler.On<ReceivedResponseOrEventPipelineMessage>().Received += OnPipelineMessageReceived;
            finalHandler.On<ConnectedMessage>().Received += OnConnectedMessage;
            finalHandler.On<DisconnectedMessage>().Received += OnDisconnectedMessage;
        }

        protected virtual void UnsubscribeFromMessages(IFinalInboundHandler finalHandler)
        {
            finalHandler.On<AuthenticatedMessage>().Received -= OnAuthenticatedMessage;
            finalHandler.On<PipelineFailureMessage>().Received -= OnPipelineFailureMessage;
            finalHandler.On<ReceivedResponseOrEventPipelineMessage>().Received -= OnPipelineMessageReceived;
            finalHandler.On<ConnectedMessage>().Received -= OnConnectedMessage;
            finalHandler.On<DisconnectedMessage>().Received -= OnDisconnectedMessage;
        }

        private void OnAuthenticatedMessage(AuthenticatedMessage authenticatedMessage)
        {
            State = PipelineConnectionState.Authenticated;
            Authenticated.Raise();
        }

        private void OnPipelineFailureMessage(PipelineFailureMessage pipelineFailureMessage)
        {
            PipelineFailureMessageReceived.Raise(pipelineFailureMessage);
        }

        /// <summary>
        /// ThreadAssert.IsMain checks that the call arrives on the main thread. Subscribers to
        /// PipelineMessageReceived run before the maintenance check below.
        /// </summary>
        private void OnPipelineMessageReceived(ReceivedResponseOrEventPipelineMessage orEventPipelineMessage)
        {
            ThreadAssert.IsMain();

            PipelineMessageReceived.Raise(orEventPipelineMessage);

            TryRaiseErrorResponseEvent(orEventPipelineMessage);
        }

        /// <summary>
        /// Any response or event implementing IErrorResponse has its error code passed on; the
        /// event source decides whether that code concerns maintenance.
        /// </summary>
        private void TryRaiseErrorResponseEvent(ReceivedResponseOrEventPipelineMessage orEventPipelineMessage)
        {
            if (orEventPipelineMessage.ResponseOrEvent is IErrorResponse errorResponse)
            {
                _maintenanceErrorResponseEventSource.RaiseMaintenanceErrorResponseReceivedIfNeeded(errorResponse.ErrorCode);
            }
        }

        /// <summary>
        /// Connected is not yet authenticated; State moves to Authenticated only when an
        /// AuthenticatedMessage arrives.
        /// </summary>
        private void OnConnectedMessage(ConnectedMessage connectedMessage)
        {
            State = PipelineConnectionState.Connected;
            Connected.Raise(connectedMessage.RemoteEndPoint);
        }

        /// <summary>
        /// Raises Disconnected with ConnectionBroken but leaves State and _pipeline untouched. Only
        /// Disconnect resets them, so Connect keeps throwing until Disconnect is called.
        /// </summary>
        private void OnDisconnectedMessage(DisconnectedMessage disconnectedMessage)
        {
            Disconnected.Raise(DisconnectReason.ConnectionBroken);
        }
    }

    /// <summary>
    /// Creates one PipelineManager for each connection name. Each manager gets a LoggerFactory
    /// looked up by that name, plus the single injected TPipelineFactory instance, which is shared
    /// by every manager this factory creates.
    /// </summary>
    public sealed class PipelineManagerFactory<TPipelineFactory> : IPipelineManagerFactory<TPipelineFactory>
        where TPipelineFactory : IPipelineFactory
    {
        private readonly TPipelineFactory _pipelineFactory;
        private readonly IFactory<LoggerFactory, IPipelineFactory, IPipelineManager> _pipelineManagerFactory;

        public PipelineManagerFactory(IFactory<LoggerFactory, IPipelineFactory, IPipelineManager> pipelineManagerFactory,
            TPipelineFactory pipelineFactory)
        {
            _pipelineManagerFactory = pipelineManagerFactory;
            _pipelineFactory = pipelineFactory;
        }

        public IPipelineManager Create(string connectionName)
        {
            return _pipelineManagerFactory.Create(LoggerFactory.GetLoggerFactory(connectionName), _pipelineFactory);
        }
    }
}
