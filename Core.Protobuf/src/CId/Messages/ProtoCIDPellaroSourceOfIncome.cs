/*
 * Protobuf enum of income sources numbered 1 to 8, Other last; value 0 names no member.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCIDPellaroSourceOfIncome
    {
        Employment = 1,
        SavingsInvestments = 2,
        Inheritance = 3,
        PartnerParentFamily = 4,
        BenefitsBorrowing = 5,
        PrivatePension = 6,
        StatePension = 7,
        Other = 8,
    }
}
