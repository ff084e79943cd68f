/*
 * Protobuf enum of Kyc states numbered 1 to 6; the default value 0 has no named member.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCIDPellaroKycStatus
    {
        Draft = 1,
        Submitted = 2,
        Validated = 3,
        Rejected = 4,
        RevisionRequired = 5,
        Cancelled = 6,
    }
}
