/*
 * Profile status values; the single member, 1, is ProtoCHPellaroProfile's initial status.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCHPellaroStatus
    {
        PellaroStatusIncompleteSetupGatedAccessUserCreated = 1,
    }
}
