/*
 * Protobuf enum for trade side whose only member, Buy, has value 1.
 */
using ProtoBuf;

namespace Core.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public enum ProtoCMTradeSide
    {
        Buy = 1,
    }
}
