using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Domain.Copy.Followers.CopyingManagement
{
    public interface ICopyingManagementService
    {
        /// <summary>Starts copying the provider from the account with the deposit and equity stop loss given.</summary>
        Task<StartCopyingResult> StartCopyingAsync(IStrategyProvider strategyProvider, decimal amountToDeposit, decimal equityStopLoss, ICIdTraderAccount account, IPublicCancellationToken cancellationToken);

        Task<RestartCopyingResult> RestartCopyingAsync(IFollower follower, ICIdTraderAccount account, decimal equityStopLoss, IPublicCancellationToken cancellationToken);

        /// <summary>Returns whether copying was stopped.</summary>
        Task<bool> StopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken);
    }
}
