/*
 * Asynchronously maps an algo title to a ProtoSLUpdatableAlgoInfo, and can be cancelled through
 * the public cancellation token.
 */
using System.Threading.Tasks;
using Core.Protobuf.Social;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Automate
{
	public interface IAlgoFinder
	{
		Task<ProtoSLUpdatableAlgoInfo> FindMatchingAlgorithmOnSocialOrReturnDefaultAsync(
			string algoTitle,
			IPublicCancellationToken cancellationToken);
	}
}
