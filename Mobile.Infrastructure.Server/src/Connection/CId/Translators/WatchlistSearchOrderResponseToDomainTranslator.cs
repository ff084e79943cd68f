/*
 * Turns a search response into domain watchlist orders. Only watchlist order objects are kept, and
 * each one's key, version and data go to the order binary translator with the given broker name.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Watchlist;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public sealed class WatchlistSearchOrderResponseToDomainTranslator : IWatchlistSearchOrderResponseToDomainTranslator
    {
        private readonly IWatchlistOrderBinaryToDomainTranslator _binaryTranslator;

        public WatchlistSearchOrderResponseToDomainTranslator(IWatchlistOrderBinaryToDomainTranslator binaryTranslator)
        {
            _binaryTranslator = binaryTranslator;
        }

        /// <summary>
        /// The broker name is not read from the response; the caller supplies one name for every
        /// order in it.
        /// </summary>
        public IList<CIdCloudWatchlistOrder> ToDomain(ProtoHubCloudSearchRes protoObject, string immutableSimplifiedBrokerName)
        {
            return protoObject.Object.Where(o => o.Type == ProtoHubCloudObjectType.WatchlistOrder)
                .Select(o => _binaryTranslator.ToDomain(o.Key, o.Version, o.Data, immutableSimplifiedBrokerName)).ToList();
        }
    }
}
