/*
 * Translates the KYC risk-losing question answer between the protobuf type and the domain
 * IRiskLosingQuestion wrapper in both directions.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IRiskLosingQuestionTranslator
    {
        IRiskLosingQuestion ToDomain(ProtoCIDPellaroKycRiskLosingQuestion protoCidPellaroKycRiskLosingQuestion);

        ProtoCIDPellaroKycRiskLosingQuestion ToProto(IRiskLosingQuestion riskLosingQuestion);
    }
}
