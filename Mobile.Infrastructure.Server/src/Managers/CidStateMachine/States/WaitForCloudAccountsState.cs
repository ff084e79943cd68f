/*
 * Waits, after a failed auto-creation, until the repository is ready and holds at least one
 * account. It then moves to choosing a desired account with no current id, so a live account is
 * preferred.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Infrastructure.Server.Managers.CidStateMachine.States
{
    public class WaitForCloudAccountsState : CidConnectionStateBase
    {
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;

        public WaitForCloudAccountsState(ILoginableLinkedAccountRepository loginableLinkedAccountRepository) : base(
            "WaitForCloudAccountsState")
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
        }

        public override void Enter()
        {
            base.Enter();
            // A check is made on entry, so accounts already present are acted on at once; otherwise
            // the next readiness change or addition triggers it.
            _loginableLinkedAccountRepository.IsReadyChanged += TryMoveToUpdateCacheState;
            _loginableLinkedAccountRepository.Accounts.ItemsAdded += OnTradingAccountAdded;
            TryMoveToUpdateCacheState();
        }

        private void OnTradingAccountAdded(IReadOnlyCollection<ICIdTraderAccount> addedTradingAccounts)
        {
            TryMoveToUpdateCacheState();
        }

        private void TryMoveToUpdateCacheState()
        {
            // Both conditions are needed: readiness can come with an empty list, and an added
            // account can arrive before readiness. Whichever event completes the pair triggers the
            // move.
            if (_loginableLinkedAccountRepository.IsReady &&
                _loginableLinkedAccountRepository.Accounts.Any())
            {
                Transition.MoveToUpdateDesiredTradingAccountState(null);
            }
        }

        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();
            Transition.MoveToCidDisconnectedState();
        }

        public override void Exit()
        {
            // Both handlers are removed on exit so that a later addition cannot trigger a move
            // from a state that is no longer current.
            _loginableLinkedAccountRepository.IsReadyChanged -= TryMoveToUpdateCacheState;
            _loginableLinkedAccountRepository.Accounts.ItemsAdded -= OnTradingAccountAdded;
            base.Exit();
        }
    }
}
