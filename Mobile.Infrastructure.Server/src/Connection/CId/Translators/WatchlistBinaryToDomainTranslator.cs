/*
 * Deserializes a cloud object's bytes with protobuf-net and builds the domain watchlist from the
 * given key and version, plus the proto's id, name, broker name and items.
 */
using System.IO;
using System.Linq;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.CId.Watchlist;
using ProtoBuf;

namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    /// <summary>Reads a cloud object's data as a serialized symbol watchlist.</summary>
    public sealed class WatchlistBinaryToDomainTranslator : IWatchlistBinaryToDomainTranslator
    {
        public CIdCloudWatchlist ToDomain(string key, long version, byte[] data)
        {
            ProtoHubCloudSymbolWatchList proto;
            // Null data is read as an empty stream, which yields a proto with default values
            // instead of failing.
            using (var stream = new MemoryStream(data ?? new byte[0]))
            {
                proto = Serializer.Deserialize<ProtoHubCloudSymbolWatchList>(stream);
            }

            return new CIdCloudWatchlist(key, version, proto.SymbolWatchListId, proto.Name, proto.BrokerName,
                proto.SymbolWatchListItem.Select(item => new CIdCloudWatchlistItem(item.SymbolWatchListItemId, item.SymbolName)).ToList());
        }
    }
}
