/*
 * Waits for one specific account, the one just created, to show up in the repository, then moves
 * to making it the desired account. It rechecks on entry, on each readiness change and on each
 * batch of added accounts. Every check is ignored until the repository is ready and the id is
 * present.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Infrastructure.Server.Managers.CidStateMachine.States
{
    public class WaitForCreatedAccountToBecomeAvailableState : CidConnectionStateBase
    {
        /// <summary>
        /// Compared against each account's id; other accounts appearing in the meantime do not end
        /// the wait.
        /// </summary>
        private readonly long _pellaroTraderAccountId;
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;

        public WaitForCreatedAccountToBecomeAvailableState(
            long pellaroTraderAccountId,
            ILoginableLinkedAccountRepository loginableLinkedAccountRepository
        ) : base("WaitForCreatedAccountToBecomeAvailableState")
        {
            _pellaroTraderAccountId = pellaroTraderAccountId;
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
        }

        public override void Enter()
        {
            base.Enter();
            _loginableLinkedAccountRepository.IsReadyChanged += TryMoveToUpdateDesiredAccountState;
            _loginableLinkedAccountRepository.Accounts.ItemsAdded += OnTradingAccountAdded;
            TryMoveToUpdateDesiredAccountState();
        }

        private void OnTradingAccountAdded(IReadOnlyCollection<ICIdTraderAccount> addedTradingAccounts)
        {
            TryMoveToUpdateDesiredAccountState();
        }

        private void TryMoveToUpdateDesiredAccountState()
        {
            if (_loginableLinkedAccountRepository.IsNotReady())
            {
                return;
            }

            // Example: while waiting for 42, a batch adding 40 leaves the state in place, and a
            // later batch adding 42 moves on with 42. The search covers the whole collection, not
            // just the added batch.
            var newlyAvailableAccount = _loginableLinkedAccountRepository.Accounts.FirstOrDefault(
                account =>
                    account.PellaroTraderAccountId == _pellaroTraderAccountId);
            if (newlyAvailableAccount == null)
            {
                return;
            }

            Transition.MoveToUpdateDesiredTradingAccountState(newlyAvailableAccount.PellaroTraderAccountId);
        }

        /// <summary>
        /// When the base's not-ready hook fires, the wait is abandoned and the machine restarts
        /// from the disconnected state.
        /// </summary>
        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();
            Transition.MoveToCidDisconnectedState();
        }

        public override void Exit()
        {
            _loginableLinkedAccountRepository.IsReadyChanged -= TryMoveToUpdateDesiredAccountState;
            _loginableLinkedAccountRepository.Accounts.ItemsAdded -= OnTradingAccountAdded;
            base.Exit();
        }
    }
}
