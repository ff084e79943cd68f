/*
 * Maps KYC document types between the domain DocumentType and its proto enum with an explicit
 * switch in each direction. Id, Address and CreditOrDebitCard map to their namesakes, and
 * everything else lands on Other.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.ProfileManagement;

namespace Mobile.Infrastructure.Server.ProfileManagement.Translation
{
    public static class DocumentTypeExtensions
    {
        public static ProtoCIDPellaroKycDocumentType ToProto(this DocumentType type)
        {
            switch (type)
            {
                case DocumentType.Id: return ProtoCIDPellaroKycDocumentType.Id;
                case DocumentType.Address: return ProtoCIDPellaroKycDocumentType.Address;
                case DocumentType.CreditOrDebitCard: return ProtoCIDPellaroKycDocumentType.CreditOrDebitCard;
                // Any domain value that is not listed, such as a number cast into DocumentType
                // with no named member, is sent as Other rather than causing a failure.
                default: return ProtoCIDPellaroKycDocumentType.Other;
            }
        }

        public static DocumentType ToDomain(this ProtoCIDPellaroKycDocumentType type)
        {
            switch (type)
            {
                case ProtoCIDPellaroKycDocumentType.Id: return DocumentType.Id;
                case ProtoCIDPellaroKycDocumentType.Address: return DocumentType.Address;
                case ProtoCIDPellaroKycDocumentType.CreditOrDebitCard: return DocumentType.CreditOrDebitCard;
                // In the same way, an unknown proto value is read as Other, so its original number
                // is lost and it goes back out as Other.
                default: return DocumentType.Other;
            }
        }
    }
}
