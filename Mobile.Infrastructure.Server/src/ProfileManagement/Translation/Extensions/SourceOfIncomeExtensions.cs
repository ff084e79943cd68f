/*
 * Translates source-of-income answers between ProtoCIDPellaroSourceOfIncome and the nullable
 * domain SourceOfIncome, with one switch per direction. The eight named sources map one to one. A
 * missing answer is null on the domain side and the proto enum's default value on the wire.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement.Enums;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation.Extensions
{
    /// <summary>The proto and domain enums list the sources in different orders, so values map by name.</summary>
    public static class SourceOfIncomeExtensions
    {
        /// <summary>
        /// Any proto value outside the eight named cases is read as null, so different unrecognized
        /// numbers all collapse into the same empty answer.
        /// </summary>
        public static SourceOfIncome? ToDomain(this ProtoCIDPellaroSourceOfIncome sourceOfIncome)
        {
            switch (sourceOfIncome)
            {
                case ProtoCIDPellaroSourceOfIncome.Employment: return SourceOfIncome.Employment;
                case ProtoCIDPellaroSourceOfIncome.SavingsInvestments: return SourceOfIncome.SavingsInvestments;
                case ProtoCIDPellaroSourceOfIncome.Inheritance: return SourceOfIncome.Inheritance;
                case ProtoCIDPellaroSourceOfIncome.PartnerParentFamily: return SourceOfIncome.PartnerParentFamily;
                case ProtoCIDPellaroSourceOfIncome.BenefitsBorrowing: return SourceOfIncome.BenefitsBorrowing;
                case ProtoCIDPellaroSourceOfIncome.PrivatePension: return SourceOfIncome.PrivatePension;
                case ProtoCIDPellaroSourceOfIncome.StatePension: return SourceOfIncome.StatePension;
                case ProtoCIDPellaroSourceOfIncome.Other: return SourceOfIncome.Other;
                default: return null;
            }
        }

        /// <summary>
        /// Takes a nullable so that a missing answer can be passed straight in. Both null and any
        /// domain value without a case fall through to default, which is the proto enum's zero
        /// value.
        /// </summary>
        public static ProtoCIDPellaroSourceOfIncome ToProto(this SourceOfIncome? sourceOfIncome)
        {
            switch (sourceOfIncome)
            {
                case SourceOfIncome.Employment: return ProtoCIDPellaroSourceOfIncome.Employment;
                case SourceOfIncome.SavingsInvestments: return ProtoCIDPellaroSourceOfIncome.SavingsInvestments;
                case SourceOfIncome.Inheritance: return ProtoCIDPellaroSourceOfIncome.Inheritance;
                case SourceOfIncome.PartnerParentFamily: return ProtoCIDPellaroSourceOfIncome.PartnerParentFamily;
                case SourceOfIncome.BenefitsBorrowing: return ProtoCIDPellaroSourceOfIncome.BenefitsBorrowing;
                case SourceOfIncome.PrivatePension: return ProtoCIDPellaroSourceOfIncome.PrivatePension;
                case SourceOfIncome.StatePension: return ProtoCIDPellaroSourceOfIncome.StatePension;
                case SourceOfIncome.Other: return ProtoCIDPellaroSourceOfIncome.Other;
                default: return default;
            }
        }
    }
}
