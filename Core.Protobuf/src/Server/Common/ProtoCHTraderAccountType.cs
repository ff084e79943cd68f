/*
 * Protobuf enum with two trader account modes, hedged and netting, numbered from 1.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoCHTraderAccountType
    {
        PROTO_CH_TRADER_ACCOUNT_TYPE_HEDGED = 1,
        PROTO_CH_TRADER_ACCOUNT_TYPE_NETTING = 2,
    }
}
