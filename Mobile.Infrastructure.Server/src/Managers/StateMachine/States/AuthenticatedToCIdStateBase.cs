/*
 * Base for states in which the CId side is authenticated and the loginable linked-account
 * repository can be consulted. It raises CanLoginToServerChanged again whenever the repository's
 * readiness or account list changes, and it answers CanLoginToServer from that repository. A login
 * starts by creating a promise and moving to ReceivingPellaroAuthenticationTokenState with it.
 * Subclasses must call the base Enter and Exit so these handlers are attached and detached.
 */
using System.Linq;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Account;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States
{
    public abstract class AuthenticatedToCIdStateBase : ConnectionStateBase
    {
        [NotNull] protected readonly ILoginableLinkedAccountRepository LoginableLinkedAccountRepository;
        
        protected AuthenticatedToCIdStateBase([NotNull] string name, ILoginableLinkedAccountRepository loginableLinkedAccountRepository) : base(name)
        {
            LoginableLinkedAccountRepository = loginableLinkedAccountRepository;
        }

        public override void Enter()
        {
            base.Enter();
            
            LoginableLinkedAccountRepository.IsReadyChanged += OnLoginableLinkedAccountRepositoryIsReadyChanged;
            LoginableLinkedAccountRepository.Accounts.Changed += OnAccountsOfCurrentBrokerChanged;
        }

        public override void Exit()
        {
            LoginableLinkedAccountRepository.IsReadyChanged -= OnLoginableLinkedAccountRepositoryIsReadyChanged;
            LoginableLinkedAccountRepository.Accounts.Changed -= OnAccountsOfCurrentBrokerChanged;
            
            base.Exit();
        }

        private void OnAccountsOfCurrentBrokerChanged()
        {
            RaiseCanLoginToServerChanged();
        }

        /// <summary>
        /// Virtual so that WaitForCloudAccountsState can also try to move on when readiness
        /// changes; overrides keep the base call so the change event still fires.
        /// </summary>
        protected virtual void OnLoginableLinkedAccountRepositoryIsReadyChanged()
        {
            RaiseCanLoginToServerChanged();
        }

        public override bool CanLoginToServer(ICIdTraderAccount cIdTraderAccount)
        {
            // Example: an account with TraderLogin "A" gives true only when the repository is
            // ready and holds an account whose TraderLogin is also "A". A null account, an unready
            // repository or an empty list gives false.
            return cIdTraderAccount != null
                && (LoginableLinkedAccountRepository.IsReady)
                && LoginableLinkedAccountRepository.Accounts.Any(x => x.TraderLogin == cIdTraderAccount.TraderLogin);
        }

        public override IPromise<AuthenticationActionResult> LoginToServer(ICIdTraderAccount cIdTraderAccount)
        {
            var promise = new Promise<AuthenticationActionResult>();
            
            // The move happens before the promise is returned, so the caller gets a promise that
            // the next state already holds.
            Transition.MoveToReceivingPellaroAuthenticationTokenState(cIdTraderAccount, promise);

            return promise;
        }
    }
}
