/*
 * Object kinds selected by the type field of hub cloud messages.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoHubCloudObjectType
    {
        Watchlist = 1,
        WatchlistOrder = 2,
    }
}
