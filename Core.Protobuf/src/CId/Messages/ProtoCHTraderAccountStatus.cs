/*
 * Lists the states a trader account can be in, numbered from 1 with no zero member.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCHTraderAccountStatus
    {
        Active = 1,
        Inactive = 2,
        Blocked = 3,
        Deleted = 4,
    }
}
