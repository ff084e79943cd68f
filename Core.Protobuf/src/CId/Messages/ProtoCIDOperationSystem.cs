/*
 * Numbers four platform values from 1; no member is 0, the default of an unset field.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCIDOperationSystem
    {
        CidOperationSystemIos = 1,
        CidOperationSystemAndroid = 2,
        Ios = 3,
        Android = 4,
    }
}
