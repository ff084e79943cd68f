using System;
using Mobile.Domain.DeepLinks;

namespace Mobile.Infrastructure.DeepLinks
{
    /// <summary>
    /// The prefix is the first segment of the link's path: "/funds/fundonline" gives "funds".
    /// </summary>
    public class DeepLinkPrefixExtractor : IDeepLinkPrefixExtractor
    {
        public string ExtractPrefix(string url)
        {
            var segments = (url ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

            if (segments.Length == 0)
            {
                throw new InvalidDeepLinkException(url);
            }

            return segments[0];
        }
    }
}
