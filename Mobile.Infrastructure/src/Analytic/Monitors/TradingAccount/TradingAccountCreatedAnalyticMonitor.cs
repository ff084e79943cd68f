/*
 * Turns each successful trading account creation into one analytics event. The constructor
 * attaches a single handler to both the demo and the live creation controllers, the handler builds
 * the event from the created account and the reported reason, and Dispose detaches both
 * subscriptions.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Account;

namespace Mobile.Infrastructure.Analytic.Monitors.TradingAccount
{
    /// <summary>
    /// Demo and live creation share one handler. IsLive tells the event which kind of account was
    /// created.
    /// </summary>
    [Export(typeof(ITradingAccountCreatedAnalyticMonitor))]
    public class TradingAccountCreatedAnalyticMonitor : ITradingAccountCreatedAnalyticMonitor
    {
        private readonly IAnalyticService _analyticService;
        private readonly ICreateDemoTraderAccountController _createDemoTraderAccountController;
        private readonly ICreateLiveTraderAccountController _createLiveTraderAccountController;

        public TradingAccountCreatedAnalyticMonitor(IAnalyticService analyticService,
            ICreateDemoTraderAccountController createDemoTraderAccountController,
            ICreateLiveTraderAccountController createLiveTraderAccountController)
        {
            _analyticService = analyticService;
            _createDemoTraderAccountController = createDemoTraderAccountController;
            _createLiveTraderAccountController = createLiveTraderAccountController;

            // Attaching here means tracking starts as soon as the monitor is constructed, with no
            // separate start call.
            _createDemoTraderAccountController.Succeeded += OnAccountCreated;
            _createLiveTraderAccountController.Succeeded += OnAccountCreated;
        }

        /// <summary>
        /// Each Succeeded raise tracks exactly one event, with nothing deduplicated, so repeated
        /// raises produce repeated events.
        /// </summary>
        private void OnAccountCreated(AccountCreatedArgs accountCreatedArgs)
        {
            var traderAccount = accountCreatedArgs.TraderAccount;
            // A missing TraderId is sent as the type's default value rather than failing.
            _analyticService.Track(new AccountCreatedAnalyticEvent(
                traderAccount.TraderId.GetValueOrDefault(),
                traderAccount.IsLive,
                accountCreatedArgs.Reason));
        }

        /// <summary>
        /// Both controllers keep a reference to this monitor through their Succeeded events until
        /// these lines run.
        /// </summary>
        public void Dispose()
        {
            _createDemoTraderAccountController.Succeeded -= OnAccountCreated;
            _createLiveTraderAccountController.Succeeded -= OnAccountCreated;
        }
    }
}
