/*
 * Lets the chat link parser be requested by its own type; it adds no members.
 */
namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
    public interface IChatDeepLinkParser : ISpecificPrefixDeepLinkParser
    {
    }
}
