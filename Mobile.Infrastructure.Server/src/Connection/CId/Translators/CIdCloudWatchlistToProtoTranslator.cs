/*
 * Builds the protobuf watchlist message sent to the cloud from a domain watchlist, copying name,
 * id and broker name, then adding one item message per symbol.
 */
using System.Linq;
using Mobile.Domain.CId.Watchlist;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    [Export(typeof(ICIdCloudDomainToProtoTranslator<CIdCloudWatchlist>))]
    public class CIdCloudWatchlistToProtoTranslator : ICIdCloudDomainToProtoTranslator<CIdCloudWatchlist>
    {
        public object ToProto(CIdCloudWatchlist domainObject)
        {
            ProtoHubCloudSymbolWatchList watchList = new ProtoHubCloudSymbolWatchList
            {
                Name = domainObject.Name,
                SymbolWatchListId = domainObject.Id,
                BrokerName = domainObject.BrokerName
            };

            // Items follow the order of domainObject.Symbols, and each keeps the symbol name and
            // item id it already has; no new ids are made here.
            watchList.SymbolWatchListItem.AddRange(domainObject.Symbols.Select(CreateProtoHubCloudSymbolWatchListItem));
            return watchList;
        }

        private static ProtoHubCloudSymbolWatchListItem CreateProtoHubCloudSymbolWatchListItem(CIdCloudWatchlistItem item)
        {
            return new ProtoHubCloudSymbolWatchListItem {SymbolName = item.SymbolName, SymbolWatchListItemId = item.Id};
        }
    }
}
