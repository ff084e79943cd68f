/*
 * Converts a cloud search response into a list of cloud watchlists.
 */
using System.Collections.Generic;
using Mobile.Domain.CId.Watchlist;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public interface IWatchlistSearchResponseToDomainTranslator
    {
        IList<CIdCloudWatchlist> ToDomain(ProtoHubCloudSearchRes protoObject);
    }
}
