/*
 * Protobuf enum; each member's number is its value on the wire.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    /// <summary>
    /// Members start at 1, so 0 has no named member.
    /// </summary>
    [ProtoContract()]
    public enum ProtoCIDPellaroKycDocumentType
    {
        Id = 1,
        Address = 2,
        Other = 3,
        CreditOrDebitCard = 4,
    }
}
