/*
 * Connects to the CId hub through a pipeline manager by trying proxies from the best CId proxy
 * sequence one at a time, and then serves as a request sender. Connect fetches the sequence, and
 * ConnectToNextPoint silently closes any current pipeline before connecting to the next endpoint.
 * While a connect is running, pipeline disconnects and failures move on to the next proxy, and a
 * used-up sequence ends in HostNotReachable. A successful pipeline connect stores the endpoint,
 * starts the heartbeat and sets IsReady. Requests go through the pipeline manager, and received
 * responses are published to callbacks registered on the response publisher.
 */
namespace Mobile.Infrastructure.Server.Connections.CId
{
    using Core.Container;
    using Core.Tools.Application.Instrumentation.Log;
    using Core.Tools.Cancellation;
    using Core.Tools.Disposables;
    using Core.Tools.Extensions;
    using Mobile.Connection;
    using Mobile.Connection.Connection;
    using Mobile.Connection.Connection.Channel.Messages;
    using Mobile.Connection.Connection.CId.Translators;
    using Mobile.Connection.Connection.PipelineFactories;
    using Mobile.Connection.Connection.PipelineManagement;
    using Mobile.Connection.Connection.Services;
    using Mobile.Connection.Promises;
    using Mobile.Domain.Application.Configuration;
    using Mobile.Domain.Application.Ready;
    using Mobile.Domain.CId;
    using Mobile.Domain.Connection;
    using Mobile.Domain.Connection.Promises;
    using Mobile.Domain.Connection.Tasks;
    using Mobile.Domain.Promises;
    using Mobile.Infrastructure.Server.Connections.BestProxy;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// One connection to the CId hub. Connect walks the best CId proxies until one connects; the
    /// connection is ready while its pipeline is connected.
    /// </summary>
    public sealed class CIdConnection : ReadyStatusProviderBase, ICIdConnection, IRequestAsTaskSender, IRequestAsTaskSenderWithTimeout, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CIdConnection));

        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdErrorTranslator _errorTranslator;
        private readonly IHeartbeatService _heartbeatService;
        private readonly IPipelineManager _pipelineManager;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IProxyListRepositoryProvider _proxyListRepositoryProvider;
        private readonly IRequestAsTaskSenderWithTimeout _requestAsTaskSender;
        private readonly IResponsePublisher _responsePublisher;

        /// <summary>
        /// This token is replaced on each Connect. Cancelling the previous one stops a proxy
        /// sequence request still running from an earlier attempt.
        /// </summary>
        private IPrivateCancellationToken _connectCancellationToken;
        /// <summary>
        /// Holds the walk position over the current connect's proxy sequence, and is null whenever
        /// no connect is walking proxies.
        /// </summary>
        private IEnumerator<IProxyInfo> _proxies;
        /// <summary>
        /// This is true from the start of Connect until an endpoint connects, the sequence runs
        /// out, or Disconnect is called. While it is true, pipeline disconnects and failures try
        /// the next proxy instead of being reported.
        /// </summary>
        private bool _isConnecting;
        private bool _isMainConnection;
        /// <summary>
        /// Set while a failed endpoint is closed before the next one is tried, so that the switch
        /// does not reach subscribers.
        /// </summary>
        private bool _silentDisconnect;

        public CIdConnection(IResponsePublisher responsePublisher, IPipelineManagerFactory<ICIdPipelineFactory> pipelineManagerFactory,
                             IFactory<IPipelineManager, IHeartbeatService> heartbeatServiceFactory, ICIdConnectionNameProvider connectionNameProvider,
                             IProxyListRepositoryProvider proxyListRepositoryProvider, IBuildConfiguration buildConfiguration,
                             ICIdErrorTranslator errorTranslator, IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                             IRequestAsTaskSenderAdapterFactory requestAsTaskSenderAdapterFactory)
        {
            _responsePublisher = responsePublisher;
            _proxyListRepositoryProvider = proxyListRepositoryProvider;
            _buildConfiguration = buildConfiguration;
            _errorTranslator = errorTranslator;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;

            _pipelineManager = pipelineManagerFactory.Create(connectionNameProvider.GetName());
            _heartbeatService = heartbeatServiceFactory.Create(_pipelineManager);
            _requestAsTaskSender = requestAsTaskSenderAdapterFactory.Create(this);

            // Dispose removes exactly these four handlers.
            _pipelineManager.Connected += OnPipelineManagerConnected;
            _pipelineManager.Disconnected += OnPipelineManagerDisconnected;
            _pipelineManager.PipelineMessageReceived += OnPipelineMessage;
            _pipelineManager.PipelineFailureMessageReceived += OnPipelineFailureMessage;
        }

        public event Action<DisconnectReason> Disconnected;

        public ConnectionEndPoint ConnectedEndPoint { get; private set; }

        public string CurrentProxyName => ConnectedEndPoint?.Host;

        public int CurrentProxyPort => ConnectedEndPoint?.Port ?? 0;

        /// <summary>
        /// The kind stays Secondary until MarkAsMainConnection is called, and nothing sets it back.
        /// </summary>
        public SenderKind RequestSenderKind => _isMainConnection ? SenderKind.Main : SenderKind.Secondary;

        public void MarkAsMainConnection()
        {
            _isMainConnection = true;
        }

        /// <summary>
        /// Does nothing while connected or while a connect is running. async void: every failure
        /// ends as a HostNotReachable disconnect.
        /// </summary>
        public async void Connect()
        {
            if (IsReady || _isConnecting)
            {
                return;
            }

            _isConnecting = true;
            // Any earlier token is cancelled before a new one replaces it.
            _connectCancellationToken?.TryCancel();
            _connectCancellationToken = _privateCancellationTokenFactory.Create();

            try
            {
                var proxies = await _proxyListRepositoryProvider.Repository.CreateBestProxySequenceForCidAsync(_connectCancellationToken.PublicToken);
                // The enumerator is kept so that ConnectToNextPoint can advance it by one proxy
                // per failed endpoint.
                _proxies = proxies.GetEnumerator();
                ConnectToNextPoint();
            }
            catch (Exception e)
            {
                // An exception from fetching the sequence or from the first ConnectToNextPoint
                // ends the attempt here, and subscribers see HostNotReachable.
                _logger.Info($"Connect failed: {e.Message}");
                _isConnecting = false;
                Disconnected.Raise(DisconnectReason.HostNotReachable);
            }
        }

        public void Disconnect(DisconnectReason disconnectReason = DisconnectReason.None)
        {
            // Clearing the token and _isConnecting means the pipeline disconnect that follows is
            // reported to subscribers, instead of being treated as a failed endpoint and retried.
            _connectCancellationToken?.TryCancel();
            _connectCancellationToken = null;
            _isConnecting = false;
            _heartbeatService.Stop();
            _pipelineManager.Disconnect(disconnectReason);
        }

        public IServerRequest SendRequest(object request) => _pipelineManager.SendRequest(request);

        public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null)
        {
            // Each call wraps the pipeline request in a promise that translates errors with the
            // CId error translator, and passes a factory for CIdConnectionError.
            return new SendRequestPromise(SendRequest(request), _errorTranslator, () => new CIdConnectionError(), cancellationToken);
        }

        public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, CancellationToken cancellationToken)
            where TResponse : class
        {
            return _requestAsTaskSender.SendRequestAsTask<TResponse>(request, cancellationToken);
        }

        public Task<RequestResult<TResponse>> SendRequestAsTaskWithTimeout<TResponse>(object request, TimeSpan timeout, CancellationToken cancellationToken)
            where TResponse : class
        {
            return _requestAsTaskSender.SendRequestAsTaskWithTimeout<TResponse>(request, timeout, cancellationToken);
        }

        public IDisposable RegisterCallback<TResponse>(Action<TResponse, string> callback)
        {
            _responsePublisher.RegisterCallback(callback);
            // Disposing the returned object unregisters the same callback from the publisher.
            return new RelayDisposable(() => UnregisterCallback(callback));
        }

        public void UnregisterCallback<TResponse>(Action<TResponse, string> callback) => _responsePublisher.UnregisterCallback(callback);

        private void ConnectToNextPoint()
        {
            // The sequence is used up: the connect attempt ends as HostNotReachable.
            if (_proxies == null || !_proxies.MoveNext())
            {
                _logger.Info("Connection failed: there is no next point.");
                _proxies = null;
                _isConnecting = false;
                Disconnected.Raise(DisconnectReason.HostNotReachable);
                return;
            }

            // The endpoint combines the current proxy with the build's CId web socket port.
            var endPoint = ConnectionEndPoint.FromProxy(_proxies.Current, _buildConfiguration.CIdWebSocketPort);
            _logger.Info("Connect to next point: " + endPoint.Host);

            // The previous pipeline is closed first. With the flag set,
            // OnPipelineManagerDisconnected returns at once, so this close neither raises
            // Disconnected nor starts another ConnectToNextPoint recursively. The flag is cleared
            // before Connect, so failures of the new endpoint are handled normally.
            _silentDisconnect = true;
            _pipelineManager.Disconnect(DisconnectReason.UnknownError);
            _silentDisconnect = false;
            _pipelineManager.Connect(new ConnectToEndPointMessage(endPoint));
        }

        /// <summary>
        /// This ends the connect attempt: the proxy walk is dropped, the heartbeat starts and
        /// readiness becomes true.
        /// </summary>
        private void OnPipelineManagerConnected(ConnectionEndPoint connectionEndPoint)
        {
            ConnectedEndPoint = connectionEndPoint;
            _isConnecting = false;
            _proxies = null;
            _heartbeatService.Start();
            IsReady = true;
        }

        private void OnPipelineManagerDisconnected(DisconnectReason disconnectReason)
        {
            if (_silentDisconnect)
            {
                return;
            }

            _heartbeatService.Stop();
            // Example: during Connect with IsReady false, a disconnect tries the next proxy; once
            // the connection was ready, the same event goes to subscribers with its own reason.
            var wasReady = IsReady;
            IsReady = false;
            ConnectedEndPoint = null;

            // A failed endpoint during a connect attempt moves on to the next proxy.
            if (_isConnecting && !wasReady)
            {
                ConnectToNextPoint();
                return;
            }

            Disconnected.Raise(disconnectReason);
        }

        private void OnPipelineFailureMessage(PipelineFailureMessage message)
        {
            _logger.InfoException(message.Exception, "Pipeline failed: " + message.Exception.Message);

            // A failure follows the same split as a disconnect: while connecting, the next proxy
            // is tried. Otherwise the whole connection is torn down through Disconnect with
            // UnknownError.
            if (_isConnecting && !IsReady)
            {
                ConnectToNextPoint();
                return;
            }

            Disconnect(DisconnectReason.UnknownError);
        }

        private void OnPipelineMessage(ReceivedResponseOrEventPipelineMessage message)
        {
            // Messages without a response or event are dropped. The rest are published with their
            // command id, so registered callbacks receive them.
            if (message.ResponseOrEvent != null)
            {
                _responsePublisher.PublishResponse(message.ResponseOrEvent, message.CmdId);
            }
        }

        public void Dispose()
        {
            // Cancels any running connect and detaches the four pipeline handlers attached in the
            // constructor.
            _connectCancellationToken?.TryCancel();
            _pipelineManager.Connected -= OnPipelineManagerConnected;
            _pipelineManager.Disconnected -= OnPipelineManagerDisconnected;
            _pipelineManager.PipelineMessageReceived -= OnPipelineMessage;
            _pipelineManager.PipelineFailureMessageReceived -= OnPipelineFailureMessage;
        }
    }
}
