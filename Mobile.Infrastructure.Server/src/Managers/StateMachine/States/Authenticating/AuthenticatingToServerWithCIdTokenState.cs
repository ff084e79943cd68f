/*
 * Concrete authenticating-to-server state whose only addition is a reaction to the CId connection
 * no longer being ready. It runs the base handling and moves to the all-connections-disconnected
 * state, and the inherited Exit completes the promise with whatever result was recorded.
 */
using Mobile.Domain.Connection;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States.Authenticating
{
    public class AuthenticatingToServerWithCIdTokenState : AuthenticatingToServerStateBase
    {
        public AuthenticatingToServerWithCIdTokenState(ICIdTraderAccount cIdTraderAccount, Promise<AuthenticationActionResult> authenticationActionResultPromise)
            : base("AuthenticatingToServerWithCIdTokenState", cIdTraderAccount, authenticationActionResultPromise)
        {
        }

        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();
            Transition.MoveToAllConnectionsDisconnectedState();
        }
    }
}
