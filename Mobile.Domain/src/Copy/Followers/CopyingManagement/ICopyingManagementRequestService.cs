/*
 * Contract for the three copying requests, plus the ready status from IReadyStatusProvider. Start
 * and restart return result objects, while stop returns only a success flag.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement
{
    /// <summary>
    /// Sends the start, stop and restart copying requests to the server.
    /// </summary>
    public interface ICopyingManagementRequestService : IReadyStatusProvider
    {
        /// <summary>
        /// The account is the second argument here, while
        /// CopyingManagementService.StartCopyingAsync takes the amount and stop loss before the
        /// account, so map the parameters by name.
        /// </summary>
        Task<StartCopyingResult> SendStartCopyingAsync(IStrategyProvider strategyProvider, ICIdTraderAccount cIdTraderAccount,
            decimal deposit, decimal equityStopLossValue, IPublicCancellationToken cancellationToken);

        Task<bool> SendStopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// Restart takes no deposit, only the follower, the account and the equity stop-loss value.
        /// </summary>
        Task<RestartCopyingResult> SendRestartCopyingAsync(IFollower follower, ICIdTraderAccount cIdTraderAccount,
            decimal equityStopLossValue, IPublicCancellationToken cancellationToken);
    }
}
