/*
 * Builds the next connection state object for each kind of move and hands it to listeners through
 * MovedToState; it keeps no current state itself. Every Move call constructs a fresh state
 * instance, so state-local fields such as subscriptions and cancellation tokens never carry over
 * between visits. Services wrapped in Lazy are resolved through Value only when a move that needs
 * them is requested, while the cancellation factory, GUI settings updater and build configuration
 * are passed on as they are.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.User;
using Mobile.Infrastructure.Server.Account;
using Mobile.Infrastructure.Server.CId.GuiSettings;
using Mobile.Infrastructure.Server.Managers.CidStateMachine.States;

namespace Mobile.Infrastructure.Server.Managers.CidStateMachine
{
    [Export(typeof(ICidConnectionStateTransition))]
    public sealed class CidConnectionStateTransition : ICidConnectionStateTransition
    {
        private readonly Lazy<IAutoCreateAccountErrorHandleStrategyService>
            _autoCreateAccountErrorHandleStrategyServiceLazy;

        private readonly Lazy<IAutoCreateNewTradingAccountService> _autoCreateNewTradingAccountServiceLazy;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly Lazy<ICIdLoggedInUserService> _cIdLoggedInUserService;
        private readonly Lazy<IDesiredAccountStorage> _desiredAccountProviderLazy;
        private readonly IGuiSettingsStorageUpdater _guiSettingsStorageUpdater;
        private readonly Lazy<ILastLoggedUserMementoMigrator> _lastLoggedUserMementoMigrator;
        private readonly Lazy<ILoginableLinkedAccountRepository> _loginableLinkedAccountRepositoryLazy;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        public CidConnectionStateTransition(
            Lazy<ILoginableLinkedAccountRepository> loginableLinkedAccountRepositoryLazy,
            Lazy<IAutoCreateNewTradingAccountService> autoCreateNewTradingAccountServiceLazy, 
            Lazy<IAutoCreateAccountErrorHandleStrategyService> autoCreateAccountErrorHandleStrategyServiceLazy,
            Lazy<IDesiredAccountStorage> desiredAccountProviderLazy,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory, 
            IGuiSettingsStorageUpdater guiSettingsStorageUpdater, 
            IBuildConfiguration buildConfiguration, 
            Lazy<ILastLoggedUserMementoMigrator> lastLoggedUserMementoMigrator,
            Lazy<ICIdLoggedInUserService> cIdLoggedInUserService
            )
        {
            _loginableLinkedAccountRepositoryLazy = loginableLinkedAccountRepositoryLazy;
            _autoCreateNewTradingAccountServiceLazy = autoCreateNewTradingAccountServiceLazy;
            _autoCreateAccountErrorHandleStrategyServiceLazy = autoCreateAccountErrorHandleStrategyServiceLazy;
            _desiredAccountProviderLazy = desiredAccountProviderLazy;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _guiSettingsStorageUpdater = guiSettingsStorageUpdater;
            _buildConfiguration = buildConfiguration;
            _lastLoggedUserMementoMigrator = lastLoggedUserMementoMigrator;
            _cIdLoggedInUserService = cIdLoggedInUserService;
        }

        /// <summary>
        /// Raised once per Move call with the newly built state; the state machine subscribes to it
        /// to perform the exit and enter.
        /// </summary>
        public event Action<ICidConnectionState>? MovedToState;

        /// <summary>
        /// Despite the name, this enters the state that checks cached accounts against the
        /// repository; that state decides whether auto-creation is needed at all.
        /// </summary>
        public void MoveToCreateAccountIfNeededState()
        {
            RaiseMovedToState(
                new ValidateCachedAccountsState(_loginableLinkedAccountRepositoryLazy.Value,
                    _desiredAccountProviderLazy.Value, _lastLoggedUserMementoMigrator.Value, _cIdLoggedInUserService.Value));
        }

        public void MoveToCidDisconnectedState()
        {
            RaiseMovedToState(new CidDisconnectedState());
        }

        /// <summary>
        /// The authenticated move lands in AccountsReadyState.
        /// </summary>
        public void MoveToCidAuthenticatedState()
        {
            RaiseMovedToState(new AccountsReadyState());
        }

        public void MoveToWaitForCloudAccountsState()
        {
            RaiseMovedToState(new WaitForCloudAccountsState(_loginableLinkedAccountRepositoryLazy.Value));
        }

        /// <summary>
        /// The id is captured by the new state, which waits until an account with that id appears
        /// in the repository.
        /// </summary>
        public void MoveToWaitForCreatedAccountToBecomeAvailableState(long pellaroTraderAccountId)
        {
            RaiseMovedToState(new WaitForCreatedAccountToBecomeAvailableState(pellaroTraderAccountId,
                _loginableLinkedAccountRepositoryLazy.Value));
        }

        /// <summary>
        /// The state's constructor draws a new cancellation token from the factory on each move, so
        /// cancelling one visit does not affect the next.
        /// </summary>
        public void MoveToAutoCreateTradingAccountState()
        {
            RaiseMovedToState(
                new AutoCreateTradingAccountState(_autoCreateNewTradingAccountServiceLazy.Value, _autoCreateAccountErrorHandleStrategyServiceLazy.Value, _guiSettingsStorageUpdater, _buildConfiguration, _privateCancellationTokenFactory));
        }

        /// <summary>
        /// A null id tells the state to pick a desired account itself (first live account, else
        /// first account); a value requires that exact account to exist.
        /// </summary>
        public void MoveToUpdateDesiredTradingAccountState(long? currentPellaroTraderAccountId)
        {
            RaiseMovedToState(new UpdateDesiredTradingAccountState(currentPellaroTraderAccountId, _loginableLinkedAccountRepositoryLazy.Value,
                _desiredAccountProviderLazy.Value));
        }

        /// <summary>
        /// Single funnel for every move, raised through the Raise extension.
        /// </summary>
        private void RaiseMovedToState(ICidConnectionState connectionState)
        {
            MovedToState.Raise(connectionState);
        }
    }
}
