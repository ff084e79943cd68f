/*
 * Protobuf enum of order outcomes; values start at 1, so zero names no member.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoOrderStatus
    {
        Accepted = 1,
        Filled = 2,
        Rejected = 3,
        Expired = 4,
        Cancelled = 5,
    }
}
