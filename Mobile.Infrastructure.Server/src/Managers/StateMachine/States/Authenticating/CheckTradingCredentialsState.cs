/*
 * Decides, once the linked-account repository is ready, whether the current server session can be
 * kept or a trading account must be chosen. Enter subscribes to the repository's readiness event
 * and runs the handler once at once; Exit removes the subscription. The handler reads the server
 * connection manager from the shared context and compares its current trader login with the
 * repository's accounts. Losing the cloud identity connection moves to the disconnected state.
 */
using System.Linq;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.User;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States.Authenticating
{
    /// <summary>
    /// Skips server login when the server is already authenticated as an account that still belongs
    /// to the cloud identity. Otherwise it starts account selection.
    /// </summary>
    public class CheckTradingCredentialsState : AuthenticatedToCIdStateBase
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CheckTradingCredentialsState));
        
        public CheckTradingCredentialsState(ILoginableLinkedAccountRepository loginableLinkedAccountRepository) : base("CheckTradingCredentialsState", loginableLinkedAccountRepository)
        {
        }

        public override void Enter()
        {
            base.Enter();
            LoginableLinkedAccountRepository.IsReadyChanged += OnLoginableLinkedAccountRepositoryReadyChanged;
            // The direct call covers a repository that became ready before this subscription; if
            // it is not ready yet, the handler returns and waits for the event.
            OnLoginableLinkedAccountRepositoryReadyChanged();
        }

        public override void Exit()
        {
            // Later readiness changes must no longer reach this state once it is left.
            LoginableLinkedAccountRepository.IsReadyChanged -= OnLoginableLinkedAccountRepositoryReadyChanged;
            base.Exit();
        }

        private void OnLoginableLinkedAccountRepositoryReadyChanged()
        {
            _logger.Info("OnCloudCredentialsRepositoryReadyChanged");
            // Exited stops a handler that runs after the state was left from triggering a
            // transition.
            if (!LoginableLinkedAccountRepository.IsReady || Exited) return;

            var isServerReadyAndAuthenticated = IsServerReadyAndAuthenticated();
            var isServerUserLoggedInAndContainsInCloud = IsServerUserLoggedInAndContainsInCloud();
            _logger.Info($"{nameof(isServerReadyAndAuthenticated)}: {isServerReadyAndAuthenticated}, {nameof(isServerUserLoggedInAndContainsInCloud)}: {isServerUserLoggedInAndContainsInCloud}");
            
            // Both must hold. An authenticated session for an account no longer linked to the
            // cloud identity is not reused.
            if (isServerReadyAndAuthenticated && isServerUserLoggedInAndContainsInCloud)
            {
                Logger.Info($"Cloud user already logged in to server, skipping connect to trading account step");
                Transition.MoveToAllConnectionsReadyState();
                return;
            }

            Transition.MoveToAutoSelectTradingAccountOfPellaroState();
        }

        private bool IsServerUserLoggedInAndContainsInCloud()
        {
            // False when the server has no current trader account. Otherwise true only if some
            // account has the same TraderLogin: with a current login of 1001, accounts 1001 and
            // 2002 give true, while 2002 alone gives false.
            return Context.ServerConnectionManager.CurrentTraderAccount != null &&
                LoginableLinkedAccountRepository.Accounts.Any(credential => credential.TraderLogin == Context.ServerConnectionManager.CurrentTraderAccount?.TraderLogin);
        }

        private bool IsServerReadyAndAuthenticated()
        {
            // A ready connection that has not reached the Authenticated state still leads to
            // account selection.
            return Context.ServerConnectionManager.IsReady && Context.ServerConnectionManager.State == ServerConnectionState.Authenticated;
        }

        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();
            Transition.MoveToAllConnectionsDisconnectedState();
        }
    }
}
