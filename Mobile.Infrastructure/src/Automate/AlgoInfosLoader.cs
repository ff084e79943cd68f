/*
 * Loads algorithm info from the social service for sponsor flows: either one algorithm by id, or
 * the list of the logged-in user's algorithms that are marked available for invitees. Both methods
 * wait for the communicator, send a search request and translate the records through
 * IAlgoInfoTranslator. The token is checked after each awaited step, and cancellation or a failed
 * request returns a failed TryResult.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.Automate;
using Mobile.Domain.Connection;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Extensions;
using Mobile.Domain.TryResult;

namespace Mobile.Infrastructure.Automate
{
	[Export(typeof(IAlgoInfosLoader))]
	public class AlgoInfosLoader : IAlgoInfosLoader
	{
		private readonly IAlgoInfoTranslator _algoInfoTranslator;
		private readonly ICIdCommunicator _cIdCommunicator;
		private readonly ICIdLoggedInUserService _cIdLoggedInUserService;

		public AlgoInfosLoader(ICIdCommunicator cIdCommunicator, ICIdLoggedInUserService cIdLoggedInUserService, IAlgoInfoTranslator algoInfoTranslator)
		{
			_cIdCommunicator = cIdCommunicator;
			_cIdLoggedInUserService = cIdLoggedInUserService;
			_algoInfoTranslator = algoInfoTranslator;
		}

		public async Task<TryResult<AlgoInfo>> LoadByIdForSponsorAsync(long id, IPublicCancellationToken cancellationToken)
		{
			await _cIdCommunicator.ReadyAsync(cancellationToken).HandleCancellation();
			if (cancellationToken.IsCanceled)
				return TryResult.Fail<AlgoInfo>();

			var request = new ProtoSLAlgoSearchReq {AlgorithmId = new[] {id}};
			var result = await _cIdCommunicator.SendRequestAsTask<ProtoSLAlgoSearchRes>(request, cancellationToken).HandleCancellation();
			if (cancellationToken.IsCanceled)
				return TryResult.Fail<AlgoInfo>();

			// This covers both a null result and one with Succeed false.
			if (result?.Succeed != true)
				return TryResult.Fail<AlgoInfo>();

			// Only the first returned record is used. An empty list, a missing inner record, or an
			// algorithm not available for invitees all count as failure.
			var protoAlgoInfo = result.Response.AlgoInfo.FirstOrDefault();
			var protoUpdatableAlgoInfo = protoAlgoInfo?.AlgoInfo;
			if (protoUpdatableAlgoInfo == null || !protoUpdatableAlgoInfo.AvailableForInvitees)
				return TryResult.Fail<AlgoInfo>();

			return _algoInfoTranslator.Translate(protoAlgoInfo).ToTryResult();
		}

		public async Task<TryResult<IReadOnlyCollection<AlgoInfo>>> LoadListByNicknameForSponsorAsync(IPublicCancellationToken cancellationToken)
		{
			await _cIdCommunicator.ReadyAsync(cancellationToken).HandleCancellation();
			if (cancellationToken.IsCanceled)
				return TryResult.Fail<IReadOnlyCollection<AlgoInfo>>();

			// Filtering by user and invitee availability is requested from the server; unlike the
			// by-id path, availability is not rechecked here.
			var request = new ProtoSLAlgoSearchReq {UserId = _cIdLoggedInUserService.LoggedInUser.UserId, AvailableForInvitees = true};
			var result = await _cIdCommunicator.SendRequestAsTask<ProtoSLAlgoSearchRes>(request, cancellationToken).HandleCancellation();
			if (cancellationToken.IsCanceled)
				return TryResult.Fail<IReadOnlyCollection<AlgoInfo>>();

			if (result?.Succeed != true)
				return TryResult.Fail<IReadOnlyCollection<AlgoInfo>>();

			// Translate throws for an unmapped algorithm type, so such a record makes this method
			// throw instead of returning a failed result.
			var algoInfos = result.Response.AlgoInfo.Select(proto => _algoInfoTranslator.Translate(proto)).AsReadOnlyCollection();
			return algoInfos.ToTryResult();
		}
	}
}
