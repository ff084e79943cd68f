/*
 * Shared flow for authenticating to the server with a chosen trader account, reporting the outcome
 * through a promise handed in by earlier states. Enter subscribes to the connection manager's
 * success, failure and timeout events and then starts authentication; each event records a result
 * and picks the next state. Exit unsubscribes and completes the promise with the recorded result.
 * The exception is a timeout, which hands the promise on to the retry path instead.
 */
using Mobile.Domain.Connection;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States.Authenticating
{
    public abstract class AuthenticatingToServerStateBase : ConnectionStateBase
    {
        private readonly Promise<AuthenticationActionResult> _authenticationActionResultPromise;
        private readonly ICIdTraderAccount _cIdTraderAccount;
        /// <summary>
        /// Defaults to an Unknown failure. Leaving by any route other than success or a reported
        /// failure, such as DisconnectFromServer, therefore completes the promise with Unknown.
        /// </summary>
        private AuthenticationActionResult _authenticationActionResult = new AuthenticationActionResult(ConnectionFailedResult.Unknown);
        /// <summary>
        /// Cleared only on timeout, when the same promise travels on to the fork state; Exit then
        /// leaves it pending for the retry.
        /// </summary>
        private bool _needRaiseAuthenticationPromiseCompleteUponExit = true;

        protected AuthenticatingToServerStateBase(string name, ICIdTraderAccount cIdTraderAccount, Promise<AuthenticationActionResult> authenticationActionResultPromise) : base(name)
        {
            _cIdTraderAccount = cIdTraderAccount;
            _authenticationActionResultPromise = authenticationActionResultPromise;
        }

        public override void Enter()
        {
            base.Enter();
            Logger.Info("Login with PELLARO");
            var serverConnectionManager = Context.ServerConnectionManager;
            // Handlers are attached before Authenticate is called, so events raised during that
            // call already reach them.
            serverConnectionManager.Authenticated += ConnectionManagerOnAuthenticated;
            serverConnectionManager.AuthenticateFailed += ConnectionManagerOnAuthenticateFailed;
            serverConnectionManager.AuthenticationTimeoutNeedReconnection += ConnectionManagerOnAuthenticationTimeout;
            serverConnectionManager.Authenticate(_cIdTraderAccount);
        }

        private void ConnectionManagerOnAuthenticationTimeout()
        {
            _needRaiseAuthenticationPromiseCompleteUponExit = false;
            // Retries through the fork state, which requests a fresh token for the same account
            // with the same promise.
            Transition.MoveToAutoAuthenticateToServerForkState(_cIdTraderAccount, _authenticationActionResultPromise);
        }

        private void ConnectionManagerOnAuthenticateFailed(ConnectionFailedResult obj)
        {
            _authenticationActionResult = new AuthenticationActionResult(obj);
            Transition.MoveToDisconnectedFromServerForkState();
        }

        private void ConnectionManagerOnAuthenticated(AuthenticatedArgs args)
        {
            _authenticationActionResult = new AuthenticationActionResult(args.Account);
            Transition.MoveToApplyTraderAccountBrokerGuiSettingsState(args.Account);
        }

        public override void Exit()
        {
            var connectionManager = Context.ServerConnectionManager;
            connectionManager.Authenticated -= ConnectionManagerOnAuthenticated;
            connectionManager.AuthenticateFailed -= ConnectionManagerOnAuthenticateFailed;
            connectionManager.AuthenticationTimeoutNeedReconnection -= ConnectionManagerOnAuthenticationTimeout;

            if (_needRaiseAuthenticationPromiseCompleteUponExit)
            {
                _authenticationActionResultPromise.RaiseCompleted(_authenticationActionResult);
            }

            base.Exit();
        }

        public override void DisconnectFromServer(DisconnectReason reason)
        {
            Transition.MoveToDisconnectedFromServerForkState();
            base.DisconnectFromServer(reason);
        }
    }
}
