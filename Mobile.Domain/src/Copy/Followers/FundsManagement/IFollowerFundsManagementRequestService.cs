using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Copy.Followers.FundsManagement
{
    /// <summary>
    /// Sends the requests that add funds to and remove funds from a copying investment.
    /// </summary>
    public interface IFollowerFundsManagementRequestService : IReadyStatusProvider
    {
        Task<DepositInvestmentResult> SendAddFundsRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);

        Task<WithdrawInvestmentResult> SendRemoveFundsRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);
    }
}
