/*
 * Runs the restart as two awaited calls, deposit then restart, and returns true only when both
 * finish uncancelled and successful. Cancellation is checked after each await and ends the flow
 * with false, before any popup or analytics. A failed deposit shows the inherited add-funds result
 * popup and skips the restart. A successful deposit is tracked in analytics before the restart is
 * tried, so the add-funds event is sent even when restarting then fails.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.Notifications;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying
{
    /// <summary>
    /// Deposits the amount into the paused follower first and restarts copying with the new
    /// equity stop loss only when the deposit succeeded. Each step reports its outcome in a popup.
    /// </summary>
    public class RestartCopyingService : IRestartCopyingService
    {
        private readonly IAnalyticService _analyticService;
        private readonly ICopyingManagementService _copyingManagementService;
        private readonly IFollowerFundsManagementService _followerFundsManagementService;
        private readonly IRestartCopyingNotificationFactory _restartCopyingNotificationFactory;

        public RestartCopyingService(IFollowerFundsManagementService followerFundsManagementService,
            ICopyingManagementService copyingManagementService,
            IRestartCopyingNotificationFactory restartCopyingNotificationFactory,
            IAnalyticService analyticService)
        {
            _followerFundsManagementService = followerFundsManagementService;
            _copyingManagementService = copyingManagementService;
            _restartCopyingNotificationFactory = restartCopyingNotificationFactory;
            _analyticService = analyticService;
        }

        public async Task<bool> AddFundsAndRestartCopyingAsync(IFollower follower,
            decimal amountToAdd,
            string depositCurrency,
            decimal? equityBefore,
            string addFundsAnalyticMethod,
            ICIdTraderAccount cIdTraderAccount,
            decimal equityStopLoss,
            IPublicCancellationToken cancellationToken)
        {
            DepositInvestmentResult depositResult = await _followerFundsManagementService.AddFundsAsync(follower, amountToAdd, cIdTraderAccount, cancellationToken);
            // A cancelled run returns false without a popup, whatever depositResult holds.
            if (cancellationToken.IsCanceled)
                return false;

            if (depositResult != DepositInvestmentResult.Success)
            {
                // depositCurrency is used only for this failure popup.
                _restartCopyingNotificationFactory.CreateResultNotification(depositResult, follower.GetStrategyProviderName(), depositCurrency, amountToAdd).Show();
                return false;
            }

            // Tracking runs right after the deposit succeeds and before the restart, so the event
            // reflects the deposit alone.
            TrackAddFunds(follower, equityBefore, addFundsAnalyticMethod, amountToAdd);

            var restartResult = await _copyingManagementService.RestartCopyingAsync(follower, cIdTraderAccount, equityStopLoss, cancellationToken);
            if (cancellationToken.IsCanceled)
                return false;

            // A null restart result is handled the same way as a failed one.
            if (restartResult == null || !restartResult.Succeed)
            {
                // No step here undoes the deposit; the funds added above stay in place and only
                // the cannot-restart popup is shown.
                _restartCopyingNotificationFactory.CreateCannotRestartCopyingNotification().Show();
                return false;
            }

            _restartCopyingNotificationFactory.CreateCopyingRestartedNotification(follower).Show();
            return true;
        }

        /// <summary>
        /// Sent only when the equity before the deposit and the provider details are known.
        /// </summary>
        private void TrackAddFunds(IFollower follower, decimal? equityBefore, string method, decimal amount)
        {
            var details = follower.StrategyProvider?.Details;
            if (equityBefore == null || details == null)
                return;

            _analyticService.Track(new StrategyAddFundsEvent(follower.StrategyProvider.Id, details.CreationUtcTime,
                details.ProviderAllTimeTwroi, details.Leverage, details.DepositCurrency, details.IsLive, method,
                equityBefore.Value, amount));
        }
    }
}
