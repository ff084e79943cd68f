/*
 * Converts a get-all cloud response into a list of cloud watchlists.
 */
using System.Collections.Generic;
using Mobile.Domain.CId.Watchlist;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public interface IWatchlistResponseToDomainTranslator
    {
        IList<CIdCloudWatchlist> ToDomain(ProtoHubCloudGetAllRes protoObject);
    }
}
