/*
 * Finds the algorithm whose local title equals the given title, using two social-service requests:
 * first the access list of algorithm ids, then a search by those ids. Cancellation, a failed
 * request or an empty access list returns null. A cancellation exception is caught only while the
 * token reports cancellation; any other exception propagates.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Core.Tools.Cancellation;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Extensions;

namespace Mobile.Infrastructure.Automate
{
	[Export(typeof(IAlgoFinder))]
	public class AlgoFinder : IAlgoFinder
	{
		private readonly ICIdCommunicator _cIdCommunicator;

		public AlgoFinder(ICIdCommunicator cIdCommunicator)
		{
			_cIdCommunicator = cIdCommunicator;
		}

		public async Task<ProtoSLUpdatableAlgoInfo> FindMatchingAlgorithmOnSocialOrReturnDefaultAsync(string algoTitle, IPublicCancellationToken cancellationToken)
		{
			if (cancellationToken.IsCanceled)
				return default;

			try
			{
				await _cIdCommunicator.ReadyAsync(cancellationToken);
				var loadPublishedAlgoIdsResult = await _cIdCommunicator.SendRequestAsTask<ProtoSLAlgoAccessListRes>(new ProtoSLAlgoAccessListReq(), cancellationToken);
				if (cancellationToken.IsCanceled || !loadPublishedAlgoIdsResult.Succeed || !loadPublishedAlgoIdsResult.Response.Access.Any())
					return default;

				// Distinct drops ids that repeat across access entries, so the search names each
				// id once.
				var algoIds = loadPublishedAlgoIdsResult.Response.Access.Select(x => x.AlgorithmId).Distinct().ToArray();
				var request = new ProtoSLAlgoSearchReq
				{
					AlgorithmId = algoIds
				};

				// Readiness is awaited again before the second request, not assumed from the
				// first.
				await _cIdCommunicator.ReadyAsync(cancellationToken);
				var loadAlgosResult = await _cIdCommunicator.SendRequestAsTask<ProtoSLAlgoSearchRes>(request, cancellationToken);
				if (cancellationToken.IsCanceled || !loadAlgosResult.Succeed)
					return default;

				// The comparison is an exact, case-sensitive string equality. If several
				// algorithms share the title, the first one in the response wins.
				var matchingProtoAlgoInfo = loadAlgosResult.Response.AlgoInfo.FirstOrDefault(x => x.AlgoInfo.LocalTitle == algoTitle);
				return matchingProtoAlgoInfo?.AlgoInfo;
			}
			catch (OperationCanceledException) when (cancellationToken.IsCanceled)
			{
				return default;
			}
		}
	}
}
