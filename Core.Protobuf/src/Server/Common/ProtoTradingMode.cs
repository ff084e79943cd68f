/*
 * Wire values for trading modes, numbered from 1 with no zero member.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoTradingMode
    {
        PROTO_TRADING_MODE_ENABLED = 1,
        PROTO_TRADING_MODE_REDUCE_ONLY = 2,
        PROTO_TRADING_MODE_DISABLED = 3,
        PROTO_TRADING_MODE_INVEST_ONLY = 4,
    }
}
