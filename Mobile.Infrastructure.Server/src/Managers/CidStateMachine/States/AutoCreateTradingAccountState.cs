/*
 * Creates a trading account automatically when the user has none. On entry it first applies GUI
 * settings for the build's name, then waits for the creation service to report ready and asks it
 * to create an account. Success moves on to waiting for that account to appear. Failure moves to
 * waiting for cloud accounts and passes the result to the error-handling strategy. Leaving the
 * state cancels the token shared by the settings step and the creation call.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.CId.GuiSettings;

namespace Mobile.Infrastructure.Server.Managers.CidStateMachine.States
{
    public class AutoCreateTradingAccountState : CidConnectionStateBase
    {
        private readonly IAutoCreateAccountErrorHandleStrategyService _autoCreateAccountErrorHandleStrategyService;
        private readonly IGuiSettingsStorageUpdater _guiSettingsStorageUpdater;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IAutoCreateNewTradingAccountService _autoCreateNewTradingAccountService;
        private readonly IPrivateCancellationToken _cancellationToken;

        public AutoCreateTradingAccountState(
            IAutoCreateNewTradingAccountService autoCreateNewTradingAccountService,
            IAutoCreateAccountErrorHandleStrategyService autoCreateAccountErrorHandleStrategyService, 
            IGuiSettingsStorageUpdater guiSettingsStorageUpdater, 
            IBuildConfiguration buildConfiguration,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory
            ) : base("AutoCreateTradingAccountState")
        {
            _autoCreateNewTradingAccountService = autoCreateNewTradingAccountService;
            _autoCreateAccountErrorHandleStrategyService = autoCreateAccountErrorHandleStrategyService;
            _guiSettingsStorageUpdater = guiSettingsStorageUpdater;
            _buildConfiguration = buildConfiguration;
            // One token per state instance: its public token guards the settings step and its
            // system token the creation call.
            _cancellationToken = privateCancellationTokenFactory.Create();
        }

        public override void Exit()
        {
            _autoCreateNewTradingAccountService.Ready -= CreateAccountIfPossible;
            // Cancelling here also stops an Enter still awaiting the settings update from going on
            // to subscribe and create.
            _cancellationToken.Cancel();
            base.Exit();
        }

        /// <summary>
        /// async void: callers, including the state machine, get control back before the settings
        /// step completes and cannot catch exceptions raised after the await.
        /// </summary>
        public override async void Enter()
        {
            base.Enter();
            await _guiSettingsStorageUpdater.ApplyAsync(_buildConfiguration.OriginalImmutableSimplifiedName, _cancellationToken.PublicToken);
            // A state left meanwhile creates nothing.
            if (_cancellationToken.IsCanceled)
            {
                return;
            }
            _autoCreateNewTradingAccountService.Ready += CreateAccountIfPossible;
            CreateAccountIfPossible();
        }

        private void CreateAccountIfPossible()
        {
            // Called once directly and again on each Ready event, so creation starts as soon as
            // the service becomes ready.
            if (_autoCreateNewTradingAccountService.IsNotReady())
            {
                return;
            }

            _autoCreateNewTradingAccountService
                .CreateAccount(_cancellationToken.SystemThreadingToken)
                .OnSuccess(OnAccountCreated)
                .OnFailure(OnFailedToCreatedAccount);
        }

        private void OnFailedToCreatedAccount(AuthenticationActionResult result)
        {
            // The state is left before the error handler runs, so by then the Ready subscription
            // is removed and the token is cancelled.
            Transition.MoveToWaitForCloudAccountsState();
            _autoCreateAccountErrorHandleStrategyService.Handle(result);
        }

        private void OnAccountCreated(AuthenticationActionResult result)
        {
            Transition.MoveToWaitForCreatedAccountToBecomeAvailableState(result.TraderAccount.PellaroTraderAccountId);
        }

        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();
            Transition.MoveToCidDisconnectedState();
        }
    }
}
