/*
 * Extracts the document info entries of a KYC message into a domain array.
 */
using Mobile.Domain.CId.ProfileManagement;
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Server.Connection.CId.ProfileManagement.Translation
{
    public interface IKycDocumentsTranslator
    {
        KycProfileDocumentInfo[] ToDomain(ProtoCIDPellaroKyc proto);
    }
}
