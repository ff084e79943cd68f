/*
 * Decides, once the account repository is ready, which path the connection takes after
 * authentication. No accounts leads to auto-creation with the desired account cleared. Otherwise,
 * a stored desired account that is among the accounts is kept and the machine goes to ready. In
 * any other case the desired account is cleared and the update state picks one. Before that check,
 * the last-logged-user memento may be migrated for the logged-in user.
 */
using System.Linq;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.User;
using Mobile.Infrastructure.Server.Account;

namespace Mobile.Infrastructure.Server.Managers.CidStateMachine.States
{
    public class ValidateCachedAccountsState : CidConnectionStateBase
    {
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly IDesiredAccountStorage _desiredAccountStorage;
        private readonly ILastLoggedUserMementoMigrator _lastLoggedUserMementoMigrator;
        private readonly ILoginableLinkedAccountRepository _loginableLinkedAccountRepository;

        public ValidateCachedAccountsState(
            ILoginableLinkedAccountRepository loginableLinkedAccountRepository, 
            IDesiredAccountStorage desiredAccountStorage, 
            ILastLoggedUserMementoMigrator lastLoggedUserMementoMigrator,
            ICIdLoggedInUserService cIdLoggedInUserService
        ) : base(
            "ValidateCachedAccountsState")
        {
            _loginableLinkedAccountRepository = loginableLinkedAccountRepository;
            _desiredAccountStorage = desiredAccountStorage;
            _lastLoggedUserMementoMigrator = lastLoggedUserMementoMigrator;
            _cIdLoggedInUserService = cIdLoggedInUserService;
        }

        public override void Enter()
        {
            base.Enter();
            // Subscribed before the first call so that, if that call moves away, Exit removes the
            // handler. A repository that is not yet ready is retried on its next IsReadyChanged.
            _loginableLinkedAccountRepository.IsReadyChanged += DecideIfWeNeedToCreateAccount;
            DecideIfWeNeedToCreateAccount();
        }

        private void DecideIfWeNeedToCreateAccount()
        {
            if (!_loginableLinkedAccountRepository.IsReady)
            {
                return;
            }

            if (!_loginableLinkedAccountRepository.Accounts.Any())
            {
                Logger.Info("Have no accounts");
                _desiredAccountStorage.Reset();
                Transition.MoveToAutoCreateTradingAccountState();
                return;
            }

            MigrateLastLoggedInUserMementoIfNeeded();

            // The disk is read only when nothing is held in memory; an id already held is used as
            // it is and checked below.
            if (_desiredAccountStorage.DesiredPellaroTraderAccountId == null)
            {
                _desiredAccountStorage.TryReloadFromDisk();
            }

            // Example: accounts 5 and 7 with desired 7 go to ready; desired 9, or no id even after
            // reload, falls through to the reset below.
            if (_loginableLinkedAccountRepository.Accounts.Any(account =>
                    account.PellaroTraderAccountId == _desiredAccountStorage.DesiredPellaroTraderAccountId))
            {
                Logger.Info("Have accounts, have desired account");
                _desiredAccountStorage.RequestStorageCheck();
                Transition.MoveToCidAuthenticatedState();
                return;
            }

            Logger.Info("Have accounts, need to update desired account");
            _desiredAccountStorage.Reset();
            Transition.MoveToUpdateDesiredTradingAccountState(null);
        }

        private void MigrateLastLoggedInUserMementoIfNeeded()
        {
            // The migration needs both the accounts and a user id; without a logged-in user it is
            // skipped and validation goes on.
            var userId = _cIdLoggedInUserService.LoggedInUser?.UserId;
            if (userId == null)
            {
                Logger.Info("No logged in user for migration");
                return;
            }
            // The cast cannot throw after the null return above.
            _lastLoggedUserMementoMigrator.MigrateToCidReaderAccountIdMementoIfNeeded(_loginableLinkedAccountRepository.Accounts.ToList(), (long)userId);
        }

        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();
            Transition.MoveToCidDisconnectedState();
        }

        public override void Exit()
        {
            _loginableLinkedAccountRepository.IsReadyChanged -= DecideIfWeNeedToCreateAccount;
            base.Exit();
        }
    }
}
