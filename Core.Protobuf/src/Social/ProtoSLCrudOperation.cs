/*
 * Lists the operation kinds a ProtoSLCrudAlgoReq can carry, numbered 1 to 3.
 */
using ProtoBuf;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    public enum ProtoSLCrudOperation
    {
        CREATE = 1,
        CreateRequest = 2,
        UpdateRequest = 3,
    }
}
