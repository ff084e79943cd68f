/*
 * Access kinds on the wire. Only value 1 is defined, and there is no zero member.
 */
using ProtoBuf;

namespace Core.Protobuf.Social
{
    [ProtoContract()]
    public enum ProtoSLAlgoAccessType
    {
        PAY_ONCE_WITH_SOURCE_CODE = 1,
    }
}
