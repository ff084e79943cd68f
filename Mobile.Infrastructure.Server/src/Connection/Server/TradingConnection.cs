/*
 * Manages the single trading server connection: picks a proxy endpoint, connects a pipeline to it,
 * authenticates the trader account and forwards server responses to the response publisher.
 * Authenticate stores the account, refreshes the endpoint list and calls ConnectToNextPoint, which
 * walks endpoints until one is usable; once the pipeline connects, a token auth request is sent,
 * and after authentication the heartbeat starts and session data is requested. Pipeline failures,
 * routing errors and disconnects mark endpoints failed and move to the next one, and an exhausted
 * list ends in a HostNotReachable disconnect. All of this is driven by pipeline events subscribed
 * in the constructor and detached in Dispose.
 */
namespace Mobile.Infrastructure.Server.Connection.Server
{
    using Core.Container;
    using Core.Container.Attributes;
    using Core.Protobuf.Common;
    using Core.Protobuf.Server.Common;
    using Core.Tools.Application.Instrumentation.Log;
    using Core.Tools.Cancellation;
    using Core.Tools.Disposables;
    using Core.Tools.Exceptions;
    using Core.Tools.Extensions;
    using Mobile.Connection.Connection;
    using Mobile.Connection.Connection.Channel.Messages;
    using Mobile.Connection.Connection.PipelineManagement;
    using Mobile.Connection.Connection.Services;
    using Mobile.Connection.Exceptions;
    using Mobile.Connection.Extensions;
    using Mobile.Connection.Http;
    using Mobile.Domain.CId.Account;
    using Mobile.Domain.CId.Authentication;
    using Mobile.Domain.Connection;
    using Mobile.Infrastructure.Server.Connections.Server;
    using Mobile.Infrastructure.Server.PipelineFactories;
    using Mobile.Infrastructure.Server.Services;
    using System;
    using System.Net.Sockets;
    using ITradingConnectionProxyProvider = Mobile.Infrastructure.Server.Connections.Server.ITradingConnectionProxyProvider;

    [Export(typeof(Mobile.Infrastructure.Server.Connections.ITradingConnection), Kind = InstanceKind.Singleton)]
    public sealed class TradingConnection :
        Mobile.Infrastructure.Server.Connections.ITradingConnection, IRequestSender, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TradingConnection));

        private readonly IApplicationTypeStringProvider _applicationTypeStringProvider;
        private readonly IHeartbeatService _heartbeatService;
        private readonly ILocalHostChecker _localHostChecker;
        private readonly IPipelineManager _pipelineManager;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        private readonly IResponsePublisher _responsePublisher;
        private readonly ISessionDataRequestManager _sessionDataRequestManager;
        /// <summary>
        /// Resolved on first use; every endpoint choice, failure mark, connected mark and reset
        /// goes through this provider.
        /// </summary>
        private readonly Lazy<ITradingConnectionProxyProvider> _tradingConnectionProxyProvider;
        /// <summary>
        /// Token of the latest Authenticate call; replaced on each call so an older call still
        /// awaiting can tell it was superseded.
        /// </summary>
        private IPrivateCancellationToken _authenticationCancellationToken;

        private ICIdTraderAccount _currentCIdTraderAccount;
        /// <summary>
        /// Endpoint picked by the last ConnectToNextPoint, possibly not yet connected;
        /// ConnectedEndPoint is set only once the pipeline reports a connection.
        /// </summary>
        private ConnectionEndPoint _currentEndpoint;

        /// <summary>
        /// True from the pipeline's Authenticated event until the next Disconnect; it gates
        /// clearing the server session id so that happens once per session.
        /// </summary>
        private bool _isAuthenticated;
        /// <summary>
        /// True only while DisconnectSilently runs, so a Disconnected callback raised during that
        /// call neither clears the account nor raises Disconnected.
        /// </summary>
        private bool _silentDisconnect;

        public TradingConnection(IResponsePublisher responsePublisher, Lazy<ITradingConnectionProxyProvider> tradingConnectionProxyProvider,
                                 IPipelineManagerFactory<ITradingPipelineFactory> pipelineManagerFactory, IFactory<IPipelineManager, IHeartbeatService> heartbeatServiceFactory,
                                 IApplicationTypeStringProvider applicationTypeStringProvider, ISessionDataRequestManager sessionDataRequestManager,
                                 IPrivateCancellationTokenFactory privateCancellationTokenFactory, ILocalHostChecker localHostChecker)
        {
            _responsePublisher = responsePublisher;
            _tradingConnectionProxyProvider = tradingConnectionProxyProvider;
            _applicationTypeStringProvider = applicationTypeStringProvider;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _localHostChecker = localHostChecker;
            _sessionDataRequestManager = sessionDataRequestManager;

            _pipelineManager = pipelineManagerFactory.Create(nameof(TradingConnection));
            // The heartbeat service is built over this pipeline manager, so the manager has to be
            // created first.
            _heartbeatService = heartbeatServiceFactory.Create(_pipelineManager);

            _pipelineManager.Connecting += OnPipelineManagerConnecting;
            _pipelineManager.Connected += OnPipelineManagerConnected;
            _pipelineManager.Disconnected += OnPipelineManagerDisconnected;
            _pipelineManager.Authenticated += OnPipelineManagerAuthenticated;
            _pipelineManager.PipelineMessageReceived += OnPipelineMessage;
            _pipelineManager.PipelineFailureMessageReceived += OnPipelineFailureMessage;
        }

        public ICIdTraderAccount CurrentCIdTraderAccount
        {
            get => _currentCIdTraderAccount;

            private set
            {
                // Assigning the same account again logs nothing and raises no change event.
                if (_currentCIdTraderAccount == value)
                {
                    return;
                }

                _currentCIdTraderAccount = value;

                _logger.Info(value != null ? "CurrentUser is set to " + value.TraderLogin.ToStringOrNullValue() : "CurrentUser is set to null");
                CurrentCIdTraderAccountChanged.Raise();
            }
        }
        public ConnectionEndPoint ConnectedEndPoint { get; private set; }

        public event Action CurrentCIdTraderAccountChanged;
        public event Action Authenticated;
        public event Action<DisconnectReason> Disconnected;
        public event Action<AuthenticationError> AuthenticateFailed;

        public IServerRequest SendRequest(object request) => _pipelineManager.SendRequest(request);

        public void SendRequestWithoutSubscription(object request) =>
            _pipelineManager.SendMessage(new SendRequestMessage(request));

        public IDisposable RegisterCallback<TResponse>(Action<TResponse, string> callback)
        {
            _responsePublisher.RegisterCallback(callback);
            // The returned handle unregisters this same callback when disposed, so callers can
            // scope a registration with using.
            return new RelayDisposable(() => UnregisterCallback(callback));
        }

        public void UnregisterCallback<TResponse>(Action<TResponse, string> callback) => _responsePublisher.UnregisterCallback(callback);

        /// <summary>
        /// Stops the heartbeat before dropping the pipeline; the server session id is cleared only
        /// if this connection had authenticated, so repeated calls clear it once.
        /// </summary>
        public void Disconnect(DisconnectReason disconnectReason)
        {
            _heartbeatService.Stop();
            _pipelineManager.Disconnect(disconnectReason);

            if (_isAuthenticated)
            {
                _sessionDataRequestManager.ClearCServerSessionId();
                _isAuthenticated = false;
            }
        }

        /// <summary>
        /// async void, so callers cannot await it and learn the outcome only through Authenticated,
        /// AuthenticateFailed or Disconnected. Any earlier attempt is cancelled first, and the
        /// account is set before the endpoint update because CreateAuthRequest reads it as soon as
        /// the pipeline connects.
        /// </summary>
        public async void Authenticate(ICIdTraderAccount cIdTraderAccount)
        {
            IPrivateCancellationToken authenticationCancellationToken = null;
            try
            {
                _logger.Info($"Authenticate login: {cIdTraderAccount.TraderLogin}");

                CancelAuthentication();
                // Kept in a local as well as the field so the catch filter can compare this call's
                // token with whichever call owns the field after the await.
                authenticationCancellationToken = _privateCancellationTokenFactory.Create();
                _authenticationCancellationToken = authenticationCancellationToken;

                CurrentCIdTraderAccount = cIdTraderAccount;
                // Receives this call's token, so a later Authenticate can cancel the update
                // through CancelAuthentication.
                await _tradingConnectionProxyProvider.Value.UpdateAsync(
                    cIdTraderAccount.PlantId, cIdTraderAccount.Environment, _authenticationCancellationToken.PublicToken);

                ConnectToNextPoint();
            }
            catch (Exception e) when (authenticationCancellationToken != null && authenticationCancellationToken != _authenticationCancellationToken)
            {
                // A newer Authenticate call replaced this one and now owns the connection.
                _logger.Info($"Authentication superseded by a newer call: {e.Message}");
            }
            catch (Exception e)
            {
                // Any failure not caused by a newer call, e.g. the endpoint update throwing, ends
                // in an AuthenticationFailed disconnect.
                _logger.DevError($"Exception occurred during authentication: {e}");
                Disconnect(DisconnectReason.AuthenticationFailed);
            }
        }

        private void CancelAuthentication()
        {
            _authenticationCancellationToken?.TryCancel();
            _authenticationCancellationToken = null;
        }

        /// <summary>
        /// Used before each new connect so dropping the previous pipeline is not reported as a
        /// user-visible disconnect; the flag is cleared as soon as Disconnect returns.
        /// </summary>
        private void DisconnectSilently(DisconnectReason disconnectReason)
        {
            _silentDisconnect = true;
            Disconnect(disconnectReason);
            _silentDisconnect = false;
        }

        private void RaiseAuthenticateFailed(AuthenticationError authenticationError) =>
            AuthenticateFailed.Raise(authenticationError);

        /// <summary>
        /// HostNotReachable keeps the current account; every other reason clears it. Independently
        /// of the silent flag, every reason except UserLogOut marks the endpoint picked last as
        /// failed, if one was picked.
        /// </summary>
        private void OnPipelineManagerDisconnected(DisconnectReason disconnectReason)
        {
            if (!_silentDisconnect)
            {
                if (disconnectReason != DisconnectReason.HostNotReachable)
                {
                    CurrentCIdTraderAccount = null;
                }

                Disconnected.Raise(disconnectReason);
            }

            if (disconnectReason != DisconnectReason.UserLogOut && _currentEndpoint != null)
            {
                _tradingConnectionProxyProvider.Value.MarkFailed(_currentEndpoint);
            }
        }

        private void OnPipelineManagerAuthenticated()
        {
            // The session data request goes out last, after the flag is set, so a Disconnect from
            // then on clears the session id.
            RaiseAuthenticated();
            _heartbeatService.Start();
            _isAuthenticated = true;
            _sessionDataRequestManager.SendSessionDataRequest(this);
        }

        private void RaiseAuthenticated() => Authenticated.Raise();

        private void HandlePipelineFailureMessageByDefault()
        {
            _logger.Info($"HandlePipelineFailureMessageByDefault State: {_pipelineManager.State}");

            Disconnect(DisconnectReason.UnknownError);
        }

        /// <summary>
        /// A server-dropped connection moves to the next endpoint unless a connect is already in
        /// progress; any other failure except a proxy connection failure moves on while the
        /// pipeline is still Initial; everything else disconnects with UnknownError. E.g. a proxy
        /// connection failure in the Initial state disconnects, and a server drop while Connecting
        /// also disconnects.
        /// </summary>
        private void OnPipelineFailureMessage(PipelineFailureMessage message)
        {
            _logger.InfoException(message.Exception, "Pipeline failed: " + message.Exception.Message);

            _logger.InfoException(message.Exception, "Pipeline failed: " + message.Exception.Message);

            if (message.Exception is ServerDroppedConnectionException &&
                _pipelineManager.State != PipelineConnectionState.Connecting)
            {
                ConnectToNextPoint();
            }
            else if (!(message.Exception is ProxyConnectionFailedExceptionBase) &&
                     _pipelineManager.State == PipelineConnectionState.Initial)
            {
                ConnectToNextPoint();
            }
            else
            {
                HandlePipelineFailureMessageByDefault();
            }
        }

        private void OnPipelineMessage(ReceivedResponseOrEventPipelineMessage message)
        {
            // Error responses go only to HandleErrorResponse and are not published to callback
            // subscribers.
            if (message.ResponseOrEvent is ProtoErrorRes errorResponse)
            {
                HandleErrorResponse(errorResponse);
                return;
            }

            // An auth error with InvalidClient or InvalidSessionTraderLogin resets the endpoint
            // provider, then is still reported and published below.
            if (CannotAuthenticate(message))
            {
                _tradingConnectionProxyProvider.Value.Reset();
            }

            HandlePipelineMessageByDefault(message);
        }

        private void HandlePipelineMessageByDefault(ReceivedResponseOrEventPipelineMessage message)
        {
            // Auth error responses raise AuthenticateFailed and are also published; a null payload
            // is dropped.
            if (message.ResponseOrEvent is IProtoTraderAuthErrorResponse tradeAuthResponse)
            {
                RaiseAuthenticateFailed(tradeAuthResponse.ToAuthenticationResult());
            }

            if (message.ResponseOrEvent != null)
            {
                _responsePublisher.PublishResponse(message.ResponseOrEvent, message.CmdId);
            }
        }

        private static bool CannotAuthenticate(ReceivedResponseOrEventPipelineMessage message)
        {
            if (!(message.ResponseOrEvent is IProtoTraderAuthErrorResponse authError))
            {
                return false;
            }

            var authErrorCode = authError.ErrorCode;

            return authErrorCode == ProtoResultCode.InvalidClient ||
                   authErrorCode == ProtoResultCode.InvalidSessionTraderLogin;
        }

        private void HandleErrorResponse(IErrorResponse errorResponse)
        {
            // Only CANT_ROUTE_REQUEST, compared case-insensitively under the current culture,
            // switches endpoints: the connected one is marked failed and the next is tried. Other
            // error codes are ignored here.
            if (string.Equals(errorResponse.ErrorCode, "CANT_ROUTE_REQUEST", StringComparison.CurrentCultureIgnoreCase))
            {
                MarkConnectedEndpointFailed();
                ConnectToNextPoint();
            }
        }

        private void MarkConnectedEndpointFailed()
        {
            // Uses ConnectedEndPoint rather than the endpoint picked last, so it marks the
            // endpoint the pipeline actually connected to.
            if (ConnectedEndPoint != null)
            {
                _tradingConnectionProxyProvider.Value.MarkFailed(ConnectedEndPoint);
            }
        }

        private void OnPipelineManagerConnecting(ConnectionEndPoint connectionEndPoint)
        {
            // Try set CServerSessionId every time before send authorization request.
            _sessionDataRequestManager.UpdateCServerSessionIdIfNeeded();
        }

        private void OnPipelineManagerConnected(ConnectionEndPoint connectionEndPoint)
        {
            ConnectedEndPoint = connectionEndPoint;

            var authRequest = CreateAuthRequest();

            // The auth request is sent as soon as the transport connects; the endpoint is marked
            // connected right after queuing it.
            _pipelineManager.SendMessage(new SendRequestMessage(authRequest));

            _tradingConnectionProxyProvider.Value.MarkConnected(ConnectedEndPoint);
        }

        private object CreateAuthRequest()
        {
            // Relies on Authenticate having set the account before any connect.
            var currentCIdTraderAccount = CurrentCIdTraderAccount.NotNull();

            // An empty token is only logged; the request is still built and sent.
            if (currentCIdTraderAccount.TraderToken.IsNullOrEmpty())
            {
                _logger.DevError("Trader token is empty");
            }

            _logger.Info("Login with PELLARO token");

            return new ProtoTraderAuthTokenReq
            {
                Login = currentCIdTraderAccount.TraderLogin,
                Token = currentCIdTraderAccount.TraderToken,
                BrokerName = currentCIdTraderAccount.BrokerName,
                PlantId = currentCIdTraderAccount.PlantId,
                Environment = currentCIdTraderAccount.Environment,
                ApplicationType = _applicationTypeStringProvider.ApplicationType
            };
        }

        /// <summary>
        /// Unresolvable hosts and local-host addresses are skipped by calling this method again, so
        /// each skipped endpoint adds a stack frame until a usable one is found or the list ends.
        /// When GetNextEndpoint returns null, the connection disconnects with HostNotReachable and
        /// the provider is reset.
        /// </summary>
        private void ConnectToNextPoint()
        {
            _currentEndpoint = _tradingConnectionProxyProvider.Value.GetNextEndpoint();

            _logger.Info("Connect to next point: " + _currentEndpoint?.FormatForLog());

            if (_currentEndpoint == null)
            {
                _logger.Info("Authentication failed: there is no next point.");
                Disconnect(DisconnectReason.HostNotReachable);
                _tradingConnectionProxyProvider.Value.Reset();
                return;
            }

            bool isLocalHost;
            try
            {
                // The host is wrapped in an https URL only for the local-host check; Connect
                // receives the endpoint itself.
                isLocalHost = _localHostChecker.IsLocalHost($"https://{_currentEndpoint.GetHostOrIp()}");
            }
            catch (SocketException)
            {
                _logger.Info($"ConnectToNextPoint. Proxy {_currentEndpoint.Host} can't be resolved. Skip connection.");
                ConnectToNextPoint();
                return;
            }

            if (isLocalHost)
            {
                _logger.Info($"ConnectToNextPoint. Proxy {_currentEndpoint.Host} is probably localhost which is not supported. Skip connection.");
                ConnectToNextPoint();
                return;
            }

            // Drops any existing pipeline silently before connecting, so switching endpoints
            // neither clears the account nor raises Disconnected; it still stops the heartbeat and
            // clears the session id if authenticated.
            DisconnectSilently(DisconnectReason.UnknownError);
            _pipelineManager.Connect(new ConnectToEndPointMessage(_currentEndpoint));
        }

        public void Dispose()
        {
            // Detaches the six pipeline handlers attached in the constructor.
            _pipelineManager.Connected -= OnPipelineManagerConnected;
            _pipelineManager.Connecting -= OnPipelineManagerConnecting;
            _pipelineManager.Disconnected -= OnPipelineManagerDisconnected;
            _pipelineManager.Authenticated -= OnPipelineManagerAuthenticated;
            _pipelineManager.PipelineMessageReceived -= OnPipelineMessage;
            _pipelineManager.PipelineFailureMessageReceived -= OnPipelineFailureMessage;
        }
    }
}
