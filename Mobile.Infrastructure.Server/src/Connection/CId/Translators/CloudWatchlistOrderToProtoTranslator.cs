/*
 * Builds the protobuf watchlist order message from the domain order, carrying the broker name and
 * the list of watchlist keys.
 */
using Mobile.Domain.CId.Watchlist;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
	[Export(typeof(ICIdCloudDomainToProtoTranslator<CIdCloudWatchlistOrder>))]
    public class CloudWatchlistOrderToProtoTranslator : ICIdCloudDomainToProtoTranslator<CIdCloudWatchlistOrder>
    {
        public object ToProto(CIdCloudWatchlistOrder domainObject)
        {
	        ProtoHubCloudSymbolWatchListOrder protoOrder = new ProtoHubCloudSymbolWatchListOrder {BrokerName = domainObject.BrokerName};
	        // Keys are added in the same order as ItemKeys, so the sequence reaches the message
	        // unchanged.
	        protoOrder.ItemKey.AddRange(domainObject.ItemKeys);
            return protoOrder;
        }
    }
}
