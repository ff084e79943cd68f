/*
 * Chooses the account to remember as desired, stores it and requests a storage check, then moves
 * straight to the accounts-ready state, all within Enter. With no current id it prefers the first
 * live account; with an id it requires that exact account. An empty repository or an id that
 * matches no account throws InvalidOperationException out of Enter, and the move to ready is not
 * made.
 */
using System;
using System.Linq;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Repositories.Account;
using Mobile.Infrastructure.Server.Account;

namespace Mobile.Infrastructure.Server.Managers.CidStateMachine.States
{
    public sealed class UpdateDesiredTradingAccountState : CidConnectionStateBase
    {
        private readonly long? _currentPellaroTraderAccountId;
        private readonly IDesiredAccountStorage _desiredAccountStorage;
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;

        public UpdateDesiredTradingAccountState(
            long? currentPellaroTraderAccountId,
            ILoginableLinkedAccountRepository loginableLinkedAccountRepository,
            IDesiredAccountStorage desiredAccountStorage
            ) : base("UpdateDesiredTradingAccountState")
        {
            _currentPellaroTraderAccountId = currentPellaroTraderAccountId;
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _desiredAccountStorage = desiredAccountStorage;
        }

        public override void Enter()
        {
            base.Enter();
            if (_loginableLinkedAccountRepository.Accounts.IsEmpty())
            {
                throw new InvalidOperationException(
                    "CIdTraderAccount should be consistent with available accounts in order to cache it");
            }

            if (_currentPellaroTraderAccountId == null)
            {
                UpdateDesiredAccountWithoutCurrentAccount();
            }
            else
            {
                UpdateDesiredAccountWithCurrentAccount();
            }

            // Runs synchronously inside Enter, so this state is exited before its own Enter
            // returns.
            Transition.MoveToCidAuthenticatedState();
        }

        private void UpdateDesiredAccountWithoutCurrentAccount()
        {
            // Example: accounts in order [demo 5, live 7, live 9] give 7, while [demo 5, demo 6]
            // has no live account and gives 5. First() cannot fail here because Enter already
            // rejected an empty list.
            var desiredAccount = _loginableLinkedAccountRepository.Accounts.FirstOrDefault(account => account.IsLive) ??
                                 _loginableLinkedAccountRepository.Accounts.First();
            _desiredAccountStorage.SetDesiredPellaroTraderAccountId(desiredAccount.PellaroTraderAccountId);
            _desiredAccountStorage.RequestStorageCheck();
        }

        private void UpdateDesiredAccountWithCurrentAccount()
        {
            // Only an account currently in the repository can become desired, and the stored id is
            // taken from the account that was found.
            var desiredAccount =
                _loginableLinkedAccountRepository.Accounts.FirstOrDefault(account =>
                    account.PellaroTraderAccountId == _currentPellaroTraderAccountId);
            if (desiredAccount == null)
            {
                throw new InvalidOperationException(
                    "CIdTraderAccount should be consistent with available accounts in order to cache it");
            }
            _desiredAccountStorage.SetDesiredPellaroTraderAccountId(desiredAccount.PellaroTraderAccountId);
            _desiredAccountStorage.RequestStorageCheck();
        }
    }
}
