/*
 * Pass-through state: after the base entry it moves straight to requesting an authentication token
 * for the given account, forwarding the same promise. It is the common re-entry point used after
 * an authentication timeout and by the automatic account and credentials selection states.
 */
using Mobile.Domain.Connection;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States.Authenticating
{
    public class AutoAuthenticateToServerForkState : AuthenticatedToCIdStateBase
    {
        private readonly Promise<AuthenticationActionResult> _authenticationActionPromise;

        private readonly ICIdTraderAccount _cIdTraderAccount;

        public AutoAuthenticateToServerForkState(ICIdTraderAccount cIdTraderAccount, ILoginableLinkedAccountRepository loginableLinkedAccountRepository, Promise<AuthenticationActionResult> authenticationActionPromise) : base("AutoAuthenticateToServerForkState", loginableLinkedAccountRepository)
        {
            _cIdTraderAccount = cIdTraderAccount;
            _authenticationActionPromise = authenticationActionPromise;
        }

        public override void Enter()
        {
            base.Enter();
            Transition.MoveToReceivingPellaroAuthenticationTokenState(_cIdTraderAccount, _authenticationActionPromise);
        }
    }
}
