/*
 * Extracts a prefix string from a deep-link URL.
 */
namespace Mobile.Domain.DeepLinks
{
    public interface IDeepLinkPrefixExtractor
    {
        string ExtractPrefix(string url);
    }
}
