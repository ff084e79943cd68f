/*
 * Derives KYC profile validity information from a KYC message.
 */
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation
{
    public interface IKycProfileValidityInformationTranslator
    {
        KycProfileValidityInformation ToDomain(ProtoCIDPellaroKyc proto);
    }
}
