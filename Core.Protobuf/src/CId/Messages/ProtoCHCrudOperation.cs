/*
 * Operation codes Create, Update and Delete, numbered 1 to 3, none zero.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCHCrudOperation
    {
        Create = 1,
        Update = 2,
        Delete = 3,
    }
}
