/*
 * Alert comparison. An unset value reads as GreaterOrEqual, the zero member.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCHPriceAlertCondition
    {
        GreaterOrEqual = 0,
        LessOrEqual = 1,
    }
}
