/*
 * Parses a URL with its query parameters already split into a name-value collection. The result is
 * a navigation back-stack configuration, produced asynchronously and cancellably.
 */
using System.Collections.Specialized;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
	public interface ISpecificPrefixDeepLinkParser
	{
		Task<IBackStackConfiguration> Parse(
			string url,
			NameValueCollection queryParameters,
			IPublicCancellationToken publicCancellationToken);
	}
}
