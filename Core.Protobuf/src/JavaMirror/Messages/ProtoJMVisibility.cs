/*
 * Protobuf enum of three visibility values numbered 1 to 3, with no zero member.
 */
using ProtoBuf;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public enum ProtoJMVisibility
    {
        PUBLIC = 1,
        HIDDEN = 2,
        SPECIAL = 3,
    }
}
