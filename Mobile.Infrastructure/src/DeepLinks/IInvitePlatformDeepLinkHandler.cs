/*
 * Turns an invite-platform link into a navigation back-stack configuration asynchronously, and can
 * be cancelled.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks
{
	public interface IInvitePlatformDeepLinkHandler
	{
		Task<IBackStackConfiguration> HandleAsync(string link, IPublicCancellationToken publicCancellationToken);
	}
}
