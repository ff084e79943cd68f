/*
 * Maps the KYC hold-investment question answer from protobuf into the domain
 * IHoldInvestmentQuestion wrapper and from that wrapper back into the protobuf type.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IHoldInvestmentQuestionTranslator
    {
        IHoldInvestmentQuestion ToDomain(ProtoCIDPellaroKycHoldInvestmentQuestion protoCidPellaroKycHoldInvestmentQuestion);

        ProtoCIDPellaroKycHoldInvestmentQuestion ToProto(IHoldInvestmentQuestion holdInvestmentQuestion);
    }
}
