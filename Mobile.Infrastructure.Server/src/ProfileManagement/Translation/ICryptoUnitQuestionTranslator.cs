/*
 * Two-way translation of the KYC crypto unit question answer between its dedicated protobuf type
 * and the domain wrapper interface.
 */
namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    using Core.Protobuf.CId.Messages;
    using Domain.ProfileManagement.EnumWrappers;

    public interface ICryptoUnitQuestionTranslator
    {
        ICryptoUnitQuestion ToDomain(ProtoCIDPellaroKycCryptoUnitQuestion proto);

        ProtoCIDPellaroKycCryptoUnitQuestion ToProto(ICryptoUnitQuestion domain);
    }
}
