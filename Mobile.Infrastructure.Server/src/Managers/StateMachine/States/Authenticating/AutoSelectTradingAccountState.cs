/*
 * Picks the first live trader account, or otherwise the first account of any kind, and starts
 * automatic authentication for it with a fresh promise.
 */
using System.Linq;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States.Authenticating
{
    public class AutoSelectTradingAccountState : AuthenticatedToCIdStateBase
    {
        public AutoSelectTradingAccountState(ILoginableLinkedAccountRepository loginableLinkedAccountRepository) : base("AutoSelectTradingAccountState", loginableLinkedAccountRepository)
        {
        }

        public override void Enter()
        {
            base.Enter();

            // Needs at least one account, since First throws on an empty sequence; the credentials
            // state routes here only after Accounts.Any() is true.
            var account = LoginableLinkedAccountRepository.Accounts
                              .FirstOrDefault(cIdTraderAccount => cIdTraderAccount.IsLive)
                ?? LoginableLinkedAccountRepository.Accounts.First();
            Transition.MoveToAutoAuthenticateToServerForkState(account, new Promise<Domain.Connection.AuthenticationActionResult>());
        }
    }
}
