/*
 * Protobuf enum with two privacy choices, numbered from 1 with no member for 0.
 */
using ProtoBuf;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public enum ProtoJMPrivacySettings
    {
        Public = 1,
        Anonymous = 2,
    }
}
