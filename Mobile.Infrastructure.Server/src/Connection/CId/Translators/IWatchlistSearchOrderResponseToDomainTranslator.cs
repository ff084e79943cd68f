/*
 * Converts a cloud search response into watchlist orders, using the immutable simplified broker
 * name passed in.
 */
using System.Collections.Generic;
using Mobile.Domain.CId.Watchlist;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public interface IWatchlistSearchOrderResponseToDomainTranslator
    {
        IList<CIdCloudWatchlistOrder> ToDomain(ProtoHubCloudSearchRes protoObject, string immutableSimplifiedBrokerName);
    }
}
