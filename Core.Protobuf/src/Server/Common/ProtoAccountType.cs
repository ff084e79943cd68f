/*
 * Protobuf enum of account types: hedged is 1 and netting is 2 on the wire.
 */
using ProtoBuf;

namespace Core.Protobuf.Server.Common
{
    [ProtoContract()]
    public enum ProtoAccountType
    {
        PROTO_ACCOUNT_TYPE_HEDGED = 1,
        PROTO_ACCOUNT_TYPE_NETTING = 2,
    }
}
