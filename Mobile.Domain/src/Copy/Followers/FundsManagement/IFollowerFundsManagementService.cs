/*
 * Contract for moving money into or out of a follower's investment. It is also an
 * IReadyStatusProvider.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Copy.Followers.FundsManagement
{
    public interface IFollowerFundsManagementService : IReadyStatusProvider
    {
        /// <summary>Moves amount from the given trader account into the follower's investment.</summary>
        Task<DepositInvestmentResult> AddFundsAsync(IFollower follower, decimal amount, ICIdTraderAccount fromAccount, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// Takes no account argument, unlike AddFundsAsync, and reports a WithdrawInvestmentResult.
        /// </summary>
        Task<WithdrawInvestmentResult> RemoveFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);
    }
}
