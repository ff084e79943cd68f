/*
 * Creates a new trading account automatically once both the account-creation service and the
 * sponsor info repository report ready. On success, a strategy service receives the transition
 * object and the created account and decides the next state. On failure, the state moves to
 * waiting for cloud accounts and hands the result to an error strategy. Exit detaches the Ready
 * handlers and cancels the token passed to the creation call.
 */
using System.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Social;

namespace Mobile.Infrastructure.Server.Managers.StateMachine.States.Authenticating
{
    public class AutoCreateTradingAccountState : AuthenticatedToCIdStateBase
    {
        private readonly IAutoCreateAccountErrorHandleStrategyService _autoCreateAccountErrorHandleStrategyService;

        private readonly IAutoCreateAccountSuccessHandleStrategyService _autoCreateAccountSuccessHandleStrategyService;

        private readonly IAutoCreateNewTradingAccountService _autoCreateNewTradingAccountService;

        /// <summary>
        /// Taken from the source once in the constructor; every CreateAccount call from this
        /// instance shares it.
        /// </summary>
        private readonly CancellationToken _cancellationToken;

        private readonly CancellationTokenSource _cancellationTokenSource;

        private readonly ISponsorInfoRepository _sponsorInfoRepository;

        public AutoCreateTradingAccountState(ILoginableLinkedAccountRepository loginableLinkedAccountRepository, IAutoCreateNewTradingAccountService autoCreateNewTradingAccountService,
            IAutoCreateAccountErrorHandleStrategyService autoCreateAccountErrorHandleStrategyService, ICancellationTokenSourceFactory cancellationTokenSourceFactory,
            IAutoCreateAccountSuccessHandleStrategyService autoCreateAccountSuccessHandleStrategyService, ISponsorInfoRepository sponsorInfoRepository) : base($"{nameof(AutoCreateTradingAccountState)}", loginableLinkedAccountRepository)
        {
            _autoCreateNewTradingAccountService = autoCreateNewTradingAccountService;
            _autoCreateAccountErrorHandleStrategyService = autoCreateAccountErrorHandleStrategyService;
            _autoCreateAccountSuccessHandleStrategyService = autoCreateAccountSuccessHandleStrategyService;
            _sponsorInfoRepository = sponsorInfoRepository;
            _cancellationTokenSource = cancellationTokenSourceFactory.Create();
            _cancellationToken = _cancellationTokenSource.Token;
        }

        public override void Exit()
        {
            _autoCreateNewTradingAccountService.Ready -= CreateAccountIfPossible;
            _sponsorInfoRepository.Ready -= CreateAccountIfPossible;

            // Cancelling after unsubscribing means no new creation starts once this state is left,
            // and a creation still in progress sees its token cancelled.
            _cancellationTokenSource.Cancel();

            base.Exit();
        }

        public override void Enter()
        {
            base.Enter();
            _autoCreateNewTradingAccountService.Ready += CreateAccountIfPossible;
            _sponsorInfoRepository.Ready += CreateAccountIfPossible;
            // The immediate call covers the case where both dependencies are already ready;
            // otherwise the later of the two Ready events starts creation.
            CreateAccountIfPossible();
        }

        /// <summary>
        /// Both checks guard the call: if either dependency is not ready it returns and waits for
        /// that dependency's Ready event to call it again.
        /// </summary>
        private void CreateAccountIfPossible()
        {
            if (_autoCreateNewTradingAccountService.IsNotReady())
                return;

            if (_sponsorInfoRepository.IsNotReady())
                return;

            _autoCreateNewTradingAccountService.CreateAccount(_cancellationToken)
                .OnSuccess(OnAccountCreated)
                .OnFailure(OnFailedToCreatedAccount);
        }

        private void OnFailedToCreatedAccount(AuthenticationActionResult result)
        {
            // The transition is made before the error strategy runs, so the strategy acts with the
            // wait-for-cloud-accounts state already requested.
            Transition.MoveToWaitForCloudAccountsState();
            _autoCreateAccountErrorHandleStrategyService.Handle(result);
        }

        private void OnAccountCreated(AuthenticationActionResult result)
        {
            // A fresh promise not tied to this state's cancellation token, so the cancel in Exit
            // does not reach it. It goes to the success strategy along with the created account.
            var promise = new Promise<AuthenticationActionResult>(CancellationToken.None);
            _autoCreateAccountSuccessHandleStrategyService.Handle(Transition, result.TraderAccount, promise);
        }

        /// <summary>
        /// Losing the CId connection abandons creation by moving to the
        /// all-connections-disconnected state.
        /// </summary>
        protected override void OnCIdConnectionNotReady()
        {
            base.OnCIdConnectionNotReady();
            Transition.MoveToAllConnectionsDisconnectedState();
        }
    }
}
