/*
 * Maps a document type to its localized title, covering the same four types as the description
 * mapping, including credit or debit card.
 */
using System;
using Mobile.Domain.ProfileManagement;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public static class DocumentTypeToTitleConverter
    {
        public static string Convert(DocumentType documentType)
        {
            switch (documentType)
            {
                case DocumentType.Id:
                    return MobileStrings.KycDocumentIdTitle;
                case DocumentType.Address:
                    return MobileStrings.KycDocumentAddressTitle;
                case DocumentType.Other:
                    return MobileStrings.KycDocumentOtherTitle;
                case DocumentType.CreditOrDebitCard:
                    return MobileStrings.KycDocumentCreditOrDebitCardTitle;
                default:
                    // Any value outside the four throws ArgumentOutOfRangeException rather than
                    // yielding null.
                    throw new ArgumentOutOfRangeException(nameof(documentType), documentType, null);
            }
        }
    }
}
