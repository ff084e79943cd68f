/*
 * Protobuf enum of plant states, numbered from 1, so the value 0 matches no member.
 */
using ProtoBuf;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public enum ProtoJMPlantStatus
    {
        Disabled = 1,
        Limited = 2,
        Copy = 3,
    }
}
