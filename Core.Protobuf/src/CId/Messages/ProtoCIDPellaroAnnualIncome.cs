/*
 * Eight answers numbered 1 to 8: not specified, then seven bands named only by index; 0 has no
 * member.
 */
using ProtoBuf;

namespace Core.Protobuf.CId.Messages
{
    [ProtoContract()]
    public enum ProtoCIDPellaroAnnualIncome
    {
        AnnualIncomeNotSpecified = 1,
        AnnualIncome1 = 2,
        AnnualIncome2 = 3,
        AnnualIncome3 = 4,
        AnnualIncome4 = 5,
        AnnualIncome5 = 6,
        AnnualIncome6 = 7,
        AnnualIncome7 = 8,
    }
}
