/*
 * Parses any deep-link string into a navigation back-stack configuration asynchronously, and can
 * be cancelled through the public token.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.UniversalDeepLinkParser
{
	public interface IUniversalDeepLinkParser
	{
		Task<IBackStackConfiguration> ParseAsync(string link, IPublicCancellationToken publicCancellationToken);
	}
}
