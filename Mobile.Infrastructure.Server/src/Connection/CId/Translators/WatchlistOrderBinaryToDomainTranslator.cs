using System.IO;
using System.Linq;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Watchlist;
using ProtoBuf;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    /// <summary>
    /// Reads a cloud object's data as a serialized watchlist order; an order without a broker name
    /// belongs to the given broker.
    /// </summary>
    public sealed class WatchlistOrderBinaryToDomainTranslator : IWatchlistOrderBinaryToDomainTranslator
    {
        public CIdCloudWatchlistOrder ToDomain(string key, long version, byte[] data, string immutableSimplifiedBrokerName)
        {
            ProtoHubCloudSymbolWatchListOrder proto;
            using (var stream = new MemoryStream(data ?? new byte[0]))
            {
                proto = Serializer.Deserialize<ProtoHubCloudSymbolWatchListOrder>(stream);
            }

            return new CIdCloudWatchlistOrder(key, version, proto.BrokerName ?? immutableSimplifiedBrokerName, proto.ItemKey.ToList());
        }
    }
}
