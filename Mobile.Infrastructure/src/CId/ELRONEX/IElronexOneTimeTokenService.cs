/*
 * Requests a one-time token asynchronously as a GetTokenResult, and reports readiness through the
 * inherited status contract.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.Infrastructure.CId.ELRONEX
{
	public interface IElronexOneTimeTokenService : IReadyStatusProvider
	{
		Task<GetTokenResult> RequestToken(IPublicCancellationToken cancellationToken);
	}
}
