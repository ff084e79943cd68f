/*
 * Protobuf contract enum; its member list is empty.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCIDPellaroTotalEstimatedNetWorth
    {
    }
}
