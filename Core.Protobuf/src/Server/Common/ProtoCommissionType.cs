/*
 * Protobuf enum of four commission modes, numbered 1 to 4: unspecified, open and close at once,
 * open and close separately, and round turn.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoCommissionType
    {
        PROTO_COMMISSION_TYPE_UNSPECIFIED = 1,
        PROTO_COMMISSION_TYPE_OPEN_AND_CLOSE_AT_ONCE = 2,
        PROTO_COMMISSION_TYPE_OPEN_AND_CLOSE_SEPARATE = 3,
        PROTO_COMMISSION_TYPE_ROUND_TURN = 4,
    }
}
