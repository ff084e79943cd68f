/*
 * Wraps every specific-prefix parser: when a subclass returns null from ParseInternal, Parse
 * throws an InvalidDeepLinkException carrying the URL. Callers of Parse therefore get either a
 * back stack or an exception, never null.
 */
using System.Collections.Specialized;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.DeepLinks;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
	public abstract class SpecificPrefixDeepLinkParserBase : ISpecificPrefixDeepLinkParser
	{
		public async Task<IBackStackConfiguration> Parse(
			string url, NameValueCollection queryParameters, IPublicCancellationToken publicCancellationToken)
		{
			IBackStackConfiguration? result = await ParseInternal(url, queryParameters, publicCancellationToken);
			
			if (result == null)
			{
				throw new InvalidDeepLinkException(url);
			}
			
			return result;
		}

		protected abstract Task<IBackStackConfiguration?> ParseInternal(
			string url, NameValueCollection queryParameters, IPublicCancellationToken publicCancellationToken);
	}
}
