/*
 * A wire enum with a single member; zero, the C# default, names no member.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCIDAgreementType
    {
        Term = 1,
    }
}
