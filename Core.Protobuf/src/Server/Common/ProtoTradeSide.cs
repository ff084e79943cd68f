/*
 * Side of a trade; with no zero member, a default value is neither Buy nor Sell.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoTradeSide
    {
        Buy = 1,
        Sell = 2,
    }
}
