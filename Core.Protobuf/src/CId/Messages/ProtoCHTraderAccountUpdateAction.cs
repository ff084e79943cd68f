/*
 * Enumerates trader-account update actions, with ADD and REMOVE alongside Added, Removed and
 * Changed.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCHTraderAccountUpdateAction
    {
        ADD = 1,
        REMOVE = 2,
        Added = 3,
        Removed = 4,
        Changed = 5,
    }
}
