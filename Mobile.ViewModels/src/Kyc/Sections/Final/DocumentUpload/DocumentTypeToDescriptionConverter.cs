/*
 * Maps a document type to the localized description shown on its upload form. Every defined type
 * has its own string, and Id, Address and Other match the final section's document properties.
 */
using System;
using Mobile.Domain.ProfileManagement;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public static class DocumentTypeToDescriptionConverter
    {
        public static string Convert(DocumentType documentType)
        {
            switch (documentType)
            {
                case DocumentType.Id:
                    return MobileStrings.KycDocumentIdDescription;
                case DocumentType.Address:
                    return MobileStrings.KycDocumentAddressDescription;
                case DocumentType.Other:
                    return MobileStrings.KycDocumentOtherDescription;
                case DocumentType.CreditOrDebitCard:
                    return MobileStrings.KycDocumentCreditOrDebitCardDescription;
                default:
                    // An undefined enum value, e.g. a cast integer, throws instead of returning
                    // empty text.
                    throw new ArgumentOutOfRangeException(nameof(documentType), documentType, null);
            }
        }
    }
}
