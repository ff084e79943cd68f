/*
 * Sets or removes an equity stop-loss threshold on a follower's account by sending one server
 * request and turning the reply into a result code. SetAsync requires the ready state tracked by
 * the base wrapper. It then loads the follower's account to learn its deposit currency digits and
 * converts the decimal threshold to protocol money at that precision. A null threshold is sent as
 * zero and, on success, is reported as Removed rather than Success.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Copy.Followers.FundsManagement.EquityStopLoss
{
	[Export(InstanceKind.Instance, CompositionContractNames.CopyContractName, typeof(ISetEquityStopLossService))]
	public class SetEquityStopLossService : ReadyStatusWrapper, ISetEquityStopLossService
	{
		private readonly ICIdCommunicator _cIdCommunicator;
		private readonly IFactory<IFollower, IFollowerAccountProvider> _followerAccountProviderFactory;

		public SetEquityStopLossService(ICIdCommunicator cIdCommunicator, IFactory<IFollower, IFollowerAccountProvider> followerAccountProviderFactory)
			: base(cIdCommunicator)
		{
			ThreadAssert.IsMain();

			_cIdCommunicator = cIdCommunicator;
			_followerAccountProviderFactory = followerAccountProviderFactory;
		}

		public async Task<SetEquityThresholdResult> SetAsync(decimal? equityValue, IFollower follower, IPublicCancellationToken cancellationToken)
		{
			ThreadAssert.IsMain();

			// Unlike the equity provider, this treats not being ready as a caller error and throws
			// instead of returning a result.
			if (!IsReady)
			{
				throw new InvalidOperationException("SetEquityStopLossService is not Ready");
			}

			// The per-follower account provider is created for this call only and is disposed when
			// the using block ends.
			using (IFollowerAccountProvider accountProvider = _followerAccountProviderFactory.Create(follower))
			{
				ICIdTraderAccount account = await accountProvider.GetAsync(cancellationToken);

				long protoEquityValue = equityValue?.ToProtoMoneyWithPrecision(account.DepositCurrencyDigits) ?? 0L;

				ProtoJMSetMirroringEquitySLReq protoRequest = new ProtoJMSetMirroringEquitySLReq
				{
					AccountSlEquityThreshold = protoEquityValue,
					PlantId = follower.PlantId,
					TraderLogin = follower.TraderLogin,
					NewWay = true
				};

				var requestResult = await _cIdCommunicator.SendRequestAsTask<object>(protoRequest, cancellationToken);
				return GetResult(requestResult, equityValue);
			}
		}

		private static SetEquityThresholdResult GetResult(RequestResult<object> requestResult, decimal? desiredEquityValue)
		{
			requestResult.Succeed.ForcePropertyGetter();
				
			var resultCode = GetResultCode(requestResult, desiredEquityValue);

			return new SetEquityThresholdResult(resultCode, desiredEquityValue);
		}

		private static SetEquityThresholdResultCode GetResultCode(RequestResult<object> requestResult, decimal? desiredEquityValue)
		{
			// Cases are tested in order against the runtime type of the response object.
			switch (requestResult.Response)
			{
				case ProtoJMSetMirroringEquitySLRes _:
					return desiredEquityValue != null ? SetEquityThresholdResultCode.Success : SetEquityThresholdResultCode.Removed;
				// Only this exact error description maps to InvalidEquityThreshold; any other
				// error text or response type becomes UnknownError.
				case ProtoErrorRes protoErrorRes when protoErrorRes.Description == "Invalid Equity Threshold was specified":
					return SetEquityThresholdResultCode.InvalidEquityThreshold;
				default:
					return SetEquityThresholdResultCode.UnknownError;
			}
		}
	}
}
