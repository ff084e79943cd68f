/*
 * Authenticating stage of the trading connection. On entry it subscribes to the connection's
 * authenticated, failed and disconnected events, starts the shared timeout timer, then asks the
 * connection to authenticate the current user. Whichever comes first decides the next state.
 * Success moves to the authenticated state. Failure reports the error and moves to disconnected. A
 * disconnect moves to disconnected with the reason it was given. A timer tick moves to
 * disconnected and asks for a reconnect. Exit detaches all of these handlers.
 */
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Timers;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Connections;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine.States
{
    public sealed class TradingConnectionAuthenticatingState : ServerConnectionStateBase, ITradingConnectionAuthenticatingState
	{
        #region Fields

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TradingConnectionAuthenticatingState));
        /// <summary>
        /// Keeps the instance subscribed to in EnterState, so ExitState unsubscribes from that same
        /// object even if the context later points elsewhere. It stays null until EnterState runs.
        /// </summary>
        private ITradingConnection _tradingConnection;

        #endregion

        #region IServerConnectionState

        public override ConnectionState ConnectionState => ConnectionState.Authenticating;
        public override string Name => nameof(TradingConnectionAuthenticatingState);

        public override void EnterState()
        {
            _tradingConnection = Context.TradingConnection;
            // Handlers are attached before Authenticate is called, so events raised while that
            // call runs are still caught.
            _tradingConnection.Authenticated += OnTradingConnectionAuthenticated;
            _tradingConnection.Disconnected += OnTradingConnectionDisconnected;
            _tradingConnection.AuthenticateFailed += OnTradingConnectionAuthenticateFailed;

            Context.TimeoutTimer.Tick += OnTimeoutElapsed;
            Context.TimeoutTimer.Start();
            _logger.Info("{0}: Connecting timeout timer has been started.", Name);

            // Authentication is requested last, after the timer has started, so the timeout covers
            // the whole attempt.
            _tradingConnection.Authenticate(Context.CurrentUser.NotNull());
        }

        public override void ExitState()
        {
            // Detaching the tick handler keeps a later tick of the shared timer from triggering
            // transitions out of this state once it has been left.
            Context.TimeoutTimer.Tick -= OnTimeoutElapsed;

            if (_tradingConnection != null)
            {
                _tradingConnection.Authenticated -= OnTradingConnectionAuthenticated;
                _tradingConnection.AuthenticateFailed -= OnTradingConnectionAuthenticateFailed;
                _tradingConnection.Disconnected -= OnTradingConnectionDisconnected;
            }
        }

        public override void Disconnect(DisconnectReason reason)
        {
            Transition.MoveToDisconnectedState(DisconnectReason.CanceledByUser);
        }

        public override void Authenticate()
        {
            _logger.Info("{0}: Authenticate", Name);
            // A new authenticate request here does not retry in place; it goes through the
            // reconnecting state.
            Transition.MoveToReconnectingState();
        }

        #endregion 

        #region Event handling

        private void OnTimeoutElapsed()
        {
            _logger.Info("{0}: Connecting timeout elapsed. Go to disconnected state and raise need reconnection event.", Name);
            Transition.MoveToDisconnectedState(DisconnectReason.ReconnectionTimeout);
            // The reconnect request is raised only after the move to disconnected.
            Context.RaiseAuthenticationTimeoutNeedReconnection();
        }

        private void OnTradingConnectionDisconnected(DisconnectReason disconnectReason)
        {
            _logger.Info("{0}: OnTradingConnectionDisconnected, disconnectReason: {1}", Name, disconnectReason);
            Transition.MoveToDisconnectedState(disconnectReason);
        }

        private void OnTradingConnectionAuthenticateFailed(AuthenticationError authenticationError)
        {
            _logger.Info("{0}: OnTradingConnectionAuthenticateFailed, authenticationError: {1}", Name, authenticationError);
            // The failure is passed to the context before the state changes, so listeners get the
            // specific error and not just a disconnect.
            Context.RaiseConnectFailed(authenticationError);
            Transition.MoveToDisconnectedState(DisconnectReason.CanceledByUser);
        }

        private void OnTradingConnectionAuthenticated()
        {
            Transition.MoveToTradingConnectionAuthenticatedState();
        }

        #endregion
    }
}
