/*
 * Turns a search response into domain watchlists, keeping only watchlist objects and decoding each
 * through the binary translator with its key and version.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Watchlist;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public sealed class WatchlistSearchResponseToDomainTranslator : IWatchlistSearchResponseToDomainTranslator
    {
        private readonly IWatchlistBinaryToDomainTranslator _binaryTranslator;

        public WatchlistSearchResponseToDomainTranslator(IWatchlistBinaryToDomainTranslator binaryTranslator)
        {
            _binaryTranslator = binaryTranslator;
        }

        public IList<CIdCloudWatchlist> ToDomain(ProtoHubCloudSearchRes protoObject)
        {
            // Objects of other types are dropped silently, so the list can be shorter than the
            // response's object count.
            return protoObject.Object.Where(o => o.Type == ProtoHubCloudObjectType.Watchlist)
                .Select(o => _binaryTranslator.ToDomain(o.Key, o.Version, o.Data)).ToList();
        }
    }
}
