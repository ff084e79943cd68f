/*
 * Turns a get-all response into domain watchlists; objects of other types are skipped, and each
 * watchlist's key, version and data go to the binary translator.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Watchlist;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public sealed class WatchlistResponseToDomainTranslator : IWatchlistResponseToDomainTranslator
    {
        private readonly IWatchlistBinaryToDomainTranslator _binaryTranslator;

        public WatchlistResponseToDomainTranslator(IWatchlistBinaryToDomainTranslator binaryTranslator)
        {
            _binaryTranslator = binaryTranslator;
        }

        public IList<CIdCloudWatchlist> ToDomain(ProtoHubCloudGetAllRes protoObject)
        {
            // The result is a materialized list in response order.
            return protoObject.Object.Where(o => o.Type == ProtoHubCloudObjectType.Watchlist)
                .Select(o => _binaryTranslator.ToDomain(o.Key, o.Version, o.Data)).ToList();
        }
    }
}
