/*
 * Protobuf enum of order kinds, numbered 1 to 6, with no member for zero.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoOrderType
    {
        Market = 1,
        Limit = 2,
        Stop = 3,
        StopLossTakeProfit = 4,
        StopLimit = 5,
        StopOut = 6,
    }
}
