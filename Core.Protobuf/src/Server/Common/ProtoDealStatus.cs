/*
 * Deal outcome codes numbered from 1; no member has value 0.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoDealStatus
    {
        Filled = 1,
        PartiallyFilled = 2,
        Rejected = 3,
        InternallyRejected = 4,
        Error = 5,
        Missed = 6,
    }
}
