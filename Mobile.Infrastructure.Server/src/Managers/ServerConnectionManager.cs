/*
 * Fronts the trading connection for the rest of the app. Requests, callbacks, authentication and
 * disconnect calls go straight to the lazily created connection, while connection state and
 * readiness come from the server connection state machine. The state machine's Authenticated and
 * Disconnected events flip the inherited IsReady flag and are then raised again to this manager's
 * subscribers. Every send path checks that flag through AssertIsReady, and most members assert
 * they run on the main thread. AuthenticateFailed can only fire after Authenticate has been
 * called, because that call is when the connection's failure event is first hooked.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Disposables;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Core.Container.Attributes;
using Mobile.Connection.Connection;
using Mobile.Connection.Promises;
using Mobile.Connection.Translators;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Promises;
using Mobile.Domain.User;
using Mobile.Infrastructure.Server.Connections;
using Mobile.Infrastructure.Server.Managers.ServerStateMachine;
using Mobile.Infrastructure.Server.TestInstrumentation;

namespace Mobile.Infrastructure.Server.Managers
{
    /// <summary>
    /// Registered as one singleton under four interfaces, so consumers of any of them share this
    /// instance and its ready state.
    /// </summary>
    [Export(
        InstanceKind.Singleton,
        typeof(IServerConnectionManager),
        typeof(ICurrentTraderAccountProvider),
        typeof(IServerCommunicator),
        typeof(IServerConnectionStatusProvider))]
    public class ServerConnectionManager
        : ReadyStatusProviderBase,
          IServerConnectionManager,
          IServerCommunicator
    {
        private static readonly ILogger _logger = LoggerFactory
            .GetClassLogger("ServerConnectionManager");

        private readonly IServerConnectionStateMachine _connectionStateMachine;
        private readonly IRequestAsTaskSenderWithTimeout _requestAsTaskSender;

        private readonly IServerErrorTranslator _serverErrorTranslator;
        /// <summary>
        /// Set on the first Authenticate call; it stops repeated calls from adding the failure
        /// handler twice and tells Dispose whether there is a handler to remove.
        /// </summary>
        private bool _isSubscribedToAuthenticateFailed;
        /// <summary>
        /// Lazy so the trading connection is not built when the manager is constructed; the first
        /// member that reads Value creates it.
        /// </summary>
        private readonly Lazy<ITradingConnection> _tradingConnectionLazy;

        public ServerConnectionManager(
            Lazy<ITradingConnection> tradingConnectionLazy,
            IServerConnectionStateMachine serverConnectionStateMachine,
            IServerErrorTranslator serverErrorTranslator,
            IRequestAsTaskSenderAdapterFactory requestAsTaskSenderAdapterFactory)
            : base(ThreadKind.Main)
        {
            ThreadAssert.IsMain();

            _serverErrorTranslator = serverErrorTranslator;
            _tradingConnectionLazy = tradingConnectionLazy;

            _connectionStateMachine = serverConnectionStateMachine;
            _connectionStateMachine.Authenticated += OnAuthenticated;
            _connectionStateMachine.Disconnected += OnDisconnected;
            _connectionStateMachine.AuthenticationTimeoutNeedReconnection += OnAuthenticationTimeoutNeedReconnection;

            // The factory is given this manager, so the task-based sender is created for this
            // instance.
            _requestAsTaskSender = requestAsTaskSenderAdapterFactory.Create(this);
        }

        #region Communication

        public IServerRequest SendRequest(object request)
        {
            ThreadAssert.IsMain();
            TestToolsRequestValidator.VerifyCServerRequest(request);
            // Readiness is true only between an Authenticated and the next Disconnected coming
            // from the state machine.
            this.AssertIsReady(request);

            return _tradingConnectionLazy.Value.SendRequest(request);
        }

        public void SendRequestWithoutSubscription(object request)
        {
            ThreadAssert.IsMain();
            TestToolsRequestValidator.VerifyCServerRequest(request);
            this.AssertIsReady(request);

            _tradingConnectionLazy.Value.SendRequestWithoutSubscription(request);
        }

        public IDisposable RegisterCallback<TEvent>(Action<TEvent, string> callback)
        {
            ThreadAssert.IsMain();
            _tradingConnectionLazy.Value.RegisterCallback(callback);

            // The returned handle unregisters the same delegate instance, so disposing it undoes
            // this registration.
            return new RelayDisposable(() => UnregisterCallback(callback));
        }

        public void UnregisterCallback<TResponse>(Action<TResponse, string> callback)
        {
            ThreadAssert.IsMain();
            _tradingConnectionLazy.Value.UnregisterCallback(callback);
        }

        #endregion

        #region RequestAsPromise

        public IPromise<PromiseResultWithResponse> SendRequestAsPromise(
            object request,
            CancellationToken? cancellationToken = null)
        {
            ThreadAssert.IsMain();
            TestToolsRequestValidator.VerifyCServerRequest(request);
            this.AssertIsReady(request);

            // The request is sent through SendRequest right away; the promise wraps the resulting
            // server request together with the error translator, a factory for
            // ServerConnectionError and the optional token.
            var requestPromise = new SendRequestPromise(
                SendRequest(request),
                _serverErrorTranslator,
                () => new ServerConnectionError(),
                cancellationToken);

            return requestPromise;
        }

        #endregion

        #region RequestAsTask

        public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(
            object request,
            CancellationToken cancellationToken)
            where TResponse : class
        {
            ThreadAssert.IsMain();
            TestToolsRequestValidator.VerifyCServerRequest(request);
            this.AssertIsReady(request);

            return _requestAsTaskSender.SendRequestAsTask<TResponse>(
                request,
                cancellationToken);
        }

        public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(
            object request,
            IPublicCancellationToken cancellationToken)
            where TResponse : class
        {
            // Unwraps the public token and reuses the CancellationToken overload, which does the
            // thread, validation and readiness checks.
            return SendRequestAsTask<TResponse>(
                request,
                cancellationToken.SystemThreadingToken);
        }

        #endregion

        public ICIdTraderAccount CurrentTraderAccount
        {
            get
            {
                ThreadAssert.IsMain();

                return _tradingConnectionLazy.Value.CurrentCIdTraderAccount;
            }
        }

        /// <summary>
        /// Forwards to the public property, so both views read the connection's current account.
        /// </summary>
        ICIdTraderAccount ICurrentTraderAccountProvider.CurrentTraderAccount =>
            CurrentTraderAccount;

        public ConnectionEndPoint EndPoint
        {
            get
            {
                ThreadAssert.IsMain();

                return _tradingConnectionLazy.Value.ConnectedEndPoint;
            }
        }

        public event Action<AuthenticatedArgs> Authenticated;
        public event Action<DisconnectReason> Disconnected;
        public event Action AuthenticationTimeoutNeedReconnection;
        public event Action<ConnectionFailedResult> AuthenticateFailed;

        /// <summary>
        /// Hands the account to the connection; a rejected login comes back through
        /// AuthenticateFailed.
        /// </summary>
        public void Authenticate(ICIdTraderAccount cIdTraderAccount)
        {
            ThreadAssert.IsMain();

            if (!_isSubscribedToAuthenticateFailed)
            {
                _tradingConnectionLazy.Value.AuthenticateFailed += OnAuthenticateFailed;
                _isSubscribedToAuthenticateFailed = true;
            }

            _tradingConnectionLazy.Value.Authenticate(cIdTraderAccount);
        }

        private void OnAuthenticateFailed(AuthenticationError authenticationError)
        {
            // Converts the connection's error into a ConnectionFailedResult before raising it to
            // this manager's subscribers.
            AuthenticateFailed.Raise(authenticationError.ToConnectionFailedResult());
        }

        public void Disconnect(DisconnectReason disconnectReason)
        {
            _tradingConnectionLazy.Value.Disconnect(disconnectReason);
        }

        public void Restart()
        {
            _connectionStateMachine.Restart();
        }

        public ServerConnectionState State
        {
            get
            {
                ThreadAssert.IsMain();
                return _connectionStateMachine.ConnectionState;
            }
        }

        public event Action CurrentTraderAccountChanged
        {
            // Adding or removing a handler forces the Lazy connection to be created, since the
            // handler is stored on the connection itself.
            add => _tradingConnectionLazy.Value.CurrentCIdTraderAccountChanged += value;
            remove => _tradingConnectionLazy.Value.CurrentCIdTraderAccountChanged -= value;
        }

        private void OnAuthenticationTimeoutNeedReconnection()
        {
            AuthenticationTimeoutNeedReconnection?.Raise();
        }
        
        public void DisconnectByTimeout()
        {
            // Uses the without-reconnection reason; the state machine raises
            // AuthenticationTimeoutNeedReconnection only for the with-reconnection reason.
            var disconnectReason = DisconnectReason.ByAuthenticationTimeoutWithoutReconnection;
            _tradingConnectionLazy.Value.Disconnect(disconnectReason);
        }

        private void OnDisconnected(DisconnectReason disconnectReason)
        {
            _logger.Info($"OnDisconnected disconnectReason: {disconnectReason}");
            // Readiness is cleared before subscribers hear of the disconnect, so any request they
            // send from their handler is reported as not ready.
            IsReady = false;
            Disconnected.Raise(disconnectReason);
        }

        private void OnAuthenticated()
        {
            _logger.Info("ServerConnectionManager.OnAuthenticated");
            // The account is read from the connection at authentication time, and IsReady is set
            // before raising, so handlers can send requests straight away.
            var authenticatedArgs = new AuthenticatedArgs(CurrentTraderAccount);
            IsReady = true;
            Authenticated.Raise(authenticatedArgs);
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();
            _connectionStateMachine.Dispose();
            _connectionStateMachine.Authenticated -= OnAuthenticated;
            _connectionStateMachine.Disconnected -= OnDisconnected;
            _connectionStateMachine.AuthenticationTimeoutNeedReconnection -= OnAuthenticationTimeoutNeedReconnection;

            // Only unhook when Authenticate ran; otherwise reading Value here would create the
            // connection just to remove a handler that was never added.
            if (_isSubscribedToAuthenticateFailed)
            {
                _tradingConnectionLazy.Value.AuthenticateFailed -= OnAuthenticateFailed;
            }
        }
    }
}
