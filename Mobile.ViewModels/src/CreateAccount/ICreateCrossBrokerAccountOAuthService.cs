/*
 * Readiness-reporting service for creating accounts at another broker through an OAuth link. Demo
 * permissions are plain properties. The live permission is fetched asynchronously and, like link
 * creation, accepts a cancellation token.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.ViewModels.CreateAccount
{
	public interface ICreateCrossBrokerAccountOAuthService : IReadyStatusProviderExtended
	{
		bool IsDemoAccountCreationAllowed { get; }

		bool IsDemoAccountInAppCreationAllowed { get; }

		Task<bool> GetIsLiveAccountCreationAllowedAsync(IPublicCancellationToken cancellationToken);

		Task CreateAccountByOAuthLink(AccountCreationType accountCreationType, IPublicCancellationToken cancellationToken);
	}
}
