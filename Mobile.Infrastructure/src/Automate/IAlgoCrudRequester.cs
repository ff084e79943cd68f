/*
 * Sends create and update requests for an algo file. Both return a RequestResult wrapping
 * ProtoSLCrudAlgoRes and take a public cancellation token.
 */
using System.Threading.Tasks;
using Core.Protobuf.Social;
using Core.Tools.Cancellation;
using Mobile.Domain.Connection.Tasks;
using Mobile.Infrastructure.Automate.AlgoFileProcessing;

namespace Mobile.Infrastructure.Automate
{
	public interface IAlgoCrudRequester
	{
		Task<RequestResult<ProtoSLCrudAlgoRes>> SendCreateRequestAsync(
			AlgoFile algoFile,
			IPublicCancellationToken cancellationToken);

		/// <summary>
		/// Updating also needs the existing algorithm id and its ProtoSLAlgoType, which creating
		/// does not.
		/// </summary>
		Task<RequestResult<ProtoSLCrudAlgoRes>> SendUpdateRequestAsync(
			AlgoFile algoFile,
			long algoId,
			ProtoSLAlgoType algoType,
			IPublicCancellationToken cancellationToken);
	}
}
