/*
 * Turns the connection manager's two authentication outcome events into one completion. The first
 * outcome to arrive completes the promise, with the account on success or with the failure reason
 * otherwise.
 */
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Managers
{
    /// <summary>
    /// Completes with the account once the server connection authenticates, or with the reason
    /// when authentication fails.
    /// </summary>
    public sealed class LoginToServerPromise : Promise<AuthenticationActionResult>
    {
        private readonly IServerConnectionManager _serverConnectionManager;

        public LoginToServerPromise(IServerConnectionManager serverConnectionManager)
        {
            _serverConnectionManager = serverConnectionManager;
            // Listens from construction on, so it must exist before the outcome is raised;
            // outcomes raised earlier are never seen.
            _serverConnectionManager.Authenticated += OnAuthenticated;
            _serverConnectionManager.AuthenticateFailed += OnAuthenticateFailed;
        }

        private void OnAuthenticated(AuthenticatedArgs args)
        {
            Complete(new AuthenticationActionResult(args.Account));
        }

        private void OnAuthenticateFailed(ConnectionFailedResult connectionFailedResult)
        {
            Complete(new AuthenticationActionResult(connectionFailedResult));
        }

        private void Complete(AuthenticationActionResult result)
        {
            // Both handlers are removed before completing, so later outcome events no longer reach
            // this promise and the manager drops its references to it.
            _serverConnectionManager.Authenticated -= OnAuthenticated;
            _serverConnectionManager.AuthenticateFailed -= OnAuthenticateFailed;
            RaiseCompleted(result);
        }
    }
}
