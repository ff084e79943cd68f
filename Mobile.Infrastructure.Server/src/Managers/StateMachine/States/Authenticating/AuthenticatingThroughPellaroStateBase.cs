/*
 * Base for states that are carrying out a login for one trader account and hold the promise given
 * to the caller. A repeated login for the same account object returns that promise, while a
 * different account starts a new attempt through the base class.
 */
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States.Authenticating
{
    public class AuthenticatingThroughPellaroStateBase : AuthenticatedToCIdStateBase
    {
        [NotNull] protected readonly ICIdTraderAccount Account;
        [NotNull] protected readonly Promise<AuthenticationActionResult> Promise;
        public AuthenticatingThroughPellaroStateBase([NotNull] string name, ILoginableLinkedAccountRepository loginableLinkedAccountRepository, [NotNull] ICIdTraderAccount account, [NotNull] Promise<AuthenticationActionResult> promise) : base(name, loginableLinkedAccountRepository)
        {
            Account = account;
            Promise = promise;
        }
        
        public override IPromise<AuthenticationActionResult> LoginToServer(ICIdTraderAccount cIdTraderAccount)
        {
            // This compares references, since both sides are interface-typed, so an equal but
            // separate account object starts a new login.
            if (cIdTraderAccount != Account)
            {
                return base.LoginToServer(cIdTraderAccount);
            }
            
            var t = Promise;
            
            return t;
        }
    }
}
