/*
 * Returns the specific-prefix deep-link parser that handles a given link prefix.
 */
using Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers;

namespace Mobile.Infrastructure.DeepLinks.DeepLinkParserFactories
{
	public interface IDeepLinkParserFactory
	{
		ISpecificPrefixDeepLinkParser GetParser(string prefix);
	}
}
