/*
 * Waits, with the CId connection ready, until the loginable linked-account repository is ready and
 * holds at least one account, and then moves to AutoSelectTradingAccountState. Losing the CId
 * connection leads to AllConnectionsDisconnectedState. Account additions and readiness changes
 * both trigger the same check.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Account;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States
{
    public class WaitForCloudAccountsState : AuthenticatedToCIdStateBase
    {
        public WaitForCloudAccountsState(ILoginableLinkedAccountRepository loginableLinkedAccountRepository) : base(nameof(WaitForCloudAccountsState), loginableLinkedAccountRepository)
        {
        }

        public override void Enter()
        {
            base.Enter();

            // The condition is not evaluated on Enter, so accounts already present only count once
            // a later addition or readiness change arrives.
            LoginableLinkedAccountRepository.Accounts.ItemsAdded += OnTradingAccountAdded;
        }

        private void OnTradingAccountAdded(IReadOnlyCollection<ICIdTraderAccount> cIdTraderAccounts)
        {
            TryToMoveToAutoSelectCloudCredentialsState();
        }

        private void TryToMoveToAutoSelectCloudCredentialsState()
        {
            // Example: two accounts arrive while the repository is not ready, so nothing happens;
            // when IsReady turns true, the readiness handler finds them and moves on.
            if (LoginableLinkedAccountRepository.IsReady && LoginableLinkedAccountRepository.Accounts.Any())
            {
                Transition.MoveToAutoSelectTradingAccountState();
            }
        }

        protected override void OnLoginableLinkedAccountRepositoryIsReadyChanged()
        {
            base.OnLoginableLinkedAccountRepositoryIsReadyChanged();
            
            TryToMoveToAutoSelectCloudCredentialsState();
        }

        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();
            
            // The base call only logs; this move is what leaves the state.
            Transition.MoveToAllConnectionsDisconnectedState();
        }

        public override void Exit()
        {
            LoginableLinkedAccountRepository.Accounts.ItemsAdded -= OnTradingAccountAdded;
            
            base.Exit();
        }
    }
}
