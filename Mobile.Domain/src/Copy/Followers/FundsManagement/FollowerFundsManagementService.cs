/*
 * Forwards add-funds and remove-funds calls to the request service. It returns that service's
 * tasks directly, without awaiting them, so results, exceptions and cancellation come straight
 * from the request service.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;

namespace Mobile.Domain.Copy.Followers.FundsManagement
{
    /// <summary>
    /// Adds and removes investment funds through the request service; ready with it. The request carries the
    /// follower and the amount only.
    /// </summary>
    public class FollowerFundsManagementService : ReadyStatusWrapper, IFollowerFundsManagementService
    {
        private readonly IFollowerFundsManagementRequestService _requestService;

        /// <summary>
        /// The base wrapper receives the same instance as _requestService, so the readiness it
        /// reports and the requests it sends come from one object.
        /// </summary>
        public FollowerFundsManagementService(IFollowerFundsManagementRequestService requestService) : base(requestService)
        {
            _requestService = requestService;
        }

        public Task<DepositInvestmentResult> AddFundsAsync(IFollower follower, decimal amount, ICIdTraderAccount fromAccount,
            IPublicCancellationToken cancellationToken)
        {
            return _requestService.SendAddFundsRequestAsync(follower, amount, cancellationToken);
        }

        public Task<WithdrawInvestmentResult> RemoveFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            return _requestService.SendRemoveFundsRequestAsync(follower, amount, cancellationToken);
        }
    }
}
