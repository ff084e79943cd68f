/*
 * Protobuf enum of provider states numbered 1 to 5, with no member for 0.
 */
using ProtoBuf;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public enum ProtoJMProviderStatus
    {
        Activated = 1,
        Started = 2,
        Blocked = 3,
        Moderating = 4,
        Removed = 5,
    }
}
