/*
 * Converts the KYC margin question answer between its own protobuf type and the domain
 * IMarginQuestion wrapper, both ways.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface IMarginQuestionTranslator
    {
        IMarginQuestion ToDomain(ProtoCIDPellaroKycMarginQuestion proto);

        ProtoCIDPellaroKycMarginQuestion ToProto(IMarginQuestion domain);
    }
}
