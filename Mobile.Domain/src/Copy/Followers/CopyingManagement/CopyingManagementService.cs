/*
 * Each method awaits the request service, checks its success flag and only then raises the
 * matching event. The start event uses the follower ID from the result, while restart and stop use
 * the follower passed in. Every request result is returned to the caller unchanged.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement
{
    /// <summary>
    /// Sends the copying requests and, when the server accepted one, tells the copying management event source.
    /// </summary>
    public class CopyingManagementService : ICopyingManagementService
    {
        private readonly ICopyingManagementRequestService _requestService;
        /// <summary>
        /// Held as the concrete class because the Raise methods are called on it.
        /// </summary>
        private readonly CopyingManagementEventSource _eventSource;

        public CopyingManagementService(ICopyingManagementRequestService requestService, ICopyingManagementEventSource eventSource)
        {
            _requestService = requestService;
            // The as cast gives null instead of throwing for any other
            // ICopyingManagementEventSource implementation. The ?. calls then skip every event,
            // while the requests are still sent.
            _eventSource = eventSource as CopyingManagementEventSource;
        }

        public async Task<StartCopyingResult> StartCopyingAsync(IStrategyProvider strategyProvider, decimal amountToDeposit, decimal equityStopLoss,
            ICIdTraderAccount account, IPublicCancellationToken cancellationToken)
        {
            // If the request throws, the exception passes out of the await and no event is raised.
            var result = await _requestService.SendStartCopyingAsync(strategyProvider, account, amountToDeposit, equityStopLoss, cancellationToken);
            if (result.Succeed)
                _eventSource?.RaiseCopyingStarted(result.StrategyFollowerId, amountToDeposit);
            return result;
        }

        public async Task<RestartCopyingResult> RestartCopyingAsync(IFollower follower, ICIdTraderAccount account, decimal equityStopLoss,
            IPublicCancellationToken cancellationToken)
        {
            var result = await _requestService.SendRestartCopyingAsync(follower, account, equityStopLoss, cancellationToken);
            if (result.Succeed)
                _eventSource?.RaiseCopyingRestarted(follower.Id);
            return result;
        }

        public async Task<bool> StopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            var stopped = await _requestService.SendStopCopyingAsync(follower, cancellationToken);
            // A false result raises nothing, whether the server refused the request or it failed.
            if (stopped)
                _eventSource?.RaiseCopyingStopped(follower.Id);
            return stopped;
        }
    }
}
