/*
 * Sends deposit and withdrawal requests that move money into or out of a follower's copy
 * investment, and maps each server reply to a small result enum. Both methods take the same path.
 * They assert the main thread and throw if the ready status is false. They create a per-call
 * follower account provider to read the deposit currency's digit count and convert the decimal
 * amount with that precision. Finally they send the request and classify the response.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.FundsManagement;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Copy.Followers.FundsManagement
{
    [Export(InstanceKind = InstanceKind.Scope, ScopeTag = "Copy", ExportedType = typeof(IFollowerFundsManagementRequestService))]
    public class FollowerFundsManagementRequestService : ReadyStatusWrapper, IFollowerFundsManagementRequestService
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IFactory<IFollower, IFollowerAccountProvider> _followerAccountProviderFactory;

        public FollowerFundsManagementRequestService(ICIdCommunicator cIdCommunicator,
            IFactory<IFollower, IFollowerAccountProvider> followerAccountProviderFactory) : base(cIdCommunicator)
        {
            _cIdCommunicator = cIdCommunicator;
            _followerAccountProviderFactory = followerAccountProviderFactory;
        }

        public async Task<DepositInvestmentResult> SendAddFundsRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();
            CheckIsReady();

            // A fresh provider is created for each call, and the using declaration disposes it
            // when the method exits, including when an exception is thrown.
            using var followerAccountProvider = _followerAccountProviderFactory.Create(follower);

            var account = await followerAccountProvider.GetAsync(cancellationToken);
            // The precision comes from the follower's deposit currency, so the conversion depends
            // on the account fetched just above.
            var protoAmount = amount.ToProtoMoneyWithPrecision(account.DepositCurrencyDigits);

            var request = new ProtoJMDepositInvestmentReq
            {
                Amount = protoAmount,
                StrategyFollowerId = follower.Id,
                NewWay = true
            };

            var response = await _cIdCommunicator.SendRequestAsTask<ProtoJMDepositInvestmentRes>(request, cancellationToken.SystemThreadingToken);
            if (response.Succeed)
            {
                return DepositInvestmentResult.Success;
            }

            // Deposit failures are classified by exact error code; any other code maps to Failure.
            return response.Error.ErrorCode == "JM_NOT_ENOUGH_MONEY" ?
                DepositInvestmentResult.NotEnoughFunds : DepositInvestmentResult.Failure;
        }

        public async Task<WithdrawInvestmentResult> SendRemoveFundsRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();
            CheckIsReady();

            using var followerAccountProvider = _followerAccountProviderFactory.Create(follower);

            var account = await followerAccountProvider.GetAsync(cancellationToken);
            var protoAmount = amount.ToProtoMoneyWithPrecision(account.DepositCurrencyDigits);

            var request = new ProtoJMWithdrawInvestmentReq
            {
                Amount = protoAmount,
                StrategyFollowerId = follower.Id,
                NewWay = true
            };

            var response = await _cIdCommunicator.SendRequestAsTask<ProtoJMWithdrawInvestmentRes>(request, cancellationToken.SystemThreadingToken);
            if (response.Succeed)
            {
                return WithdrawInvestmentResult.Success;
            }

            // Withdrawal failures are classified by a substring of the error description instead.
            // A null Error or Description makes the comparison false and yields Failure.
            return response.Error?.Description?.Contains("Insufficient funds") == true ? WithdrawInvestmentResult.InsufficientFunds :
                WithdrawInvestmentResult.Failure;
        }

        /// <summary>
        /// Guards both public methods. IsReady comes from ReadyStatusWrapper, which the constructor
        /// hands the communicator.
        /// </summary>
        private void CheckIsReady()
        {
            if (!IsReady)
            {
                throw new InvalidOperationException($"{nameof(FollowerFundsManagementRequestService)} is not ready");
            }
        }
    }
}
