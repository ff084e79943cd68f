/*
 * Maps each property of the final KYC section to the view model that edits it. The user agreement
 * goes to the agreement factory. Every document property goes to the one shared upload factory,
 * together with the document type it collects. Both factories are injected once into this single
 * exported instance, and every call hands off to one of them.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Kyc;
using Mobile.Domain.ProfileManagement;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;

namespace Mobile.ViewModels.Kyc.Properties.Selectable.Factories
{
    /// <summary>
    /// Properties of the final KYC section: the user agreement and one upload form per document kind.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IUploadDocumentsPropertyViewModelsFactory))]
    public class UploadDocumentsPropertyViewModelsFactory : IUploadDocumentsPropertyViewModelsFactory
    {
        private readonly IKycProfileAgreementPropertyViewModelFactory _agreementPropertyViewModelFactory;
        private readonly IFactory<KycFinalSectionProperty, DocumentType, IKycProfileDocumentUploadViewModel> _documentUploadViewModelFactory;

        public UploadDocumentsPropertyViewModelsFactory(IKycProfileAgreementPropertyViewModelFactory agreementPropertyViewModelFactory,
            IFactory<KycFinalSectionProperty, DocumentType, IKycProfileDocumentUploadViewModel> documentUploadViewModelFactory)
        {
            _agreementPropertyViewModelFactory = agreementPropertyViewModelFactory;
            _documentUploadViewModelFactory = documentUploadViewModelFactory;
        }

        /// <summary>
        /// Example: AdditionalDocument becomes an upload view model created with
        /// DocumentType.Other, so the property name and the document type need not match. The
        /// property itself is passed along with the type.
        /// </summary>
        public IFinalSectionPropertyViewModel Create(KycFinalSectionProperty property)
        {
            switch (property)
            {
                case KycFinalSectionProperty.UserAgreement:
                    return _agreementPropertyViewModelFactory.CreateUserAgreement();
                case KycFinalSectionProperty.IdDocument:
                    return _documentUploadViewModelFactory.Create(property, DocumentType.Id);
                case KycFinalSectionProperty.AddressDocument:
                    return _documentUploadViewModelFactory.Create(property, DocumentType.Address);
                case KycFinalSectionProperty.AdditionalDocument:
                    return _documentUploadViewModelFactory.Create(property, DocumentType.Other);
                default:
                    // Any property value not listed here, including an undefined enum value,
                    // throws ArgumentOutOfRangeException instead of returning null.
                    throw new ArgumentOutOfRangeException(nameof(property), property, null);
            }
        }
    }
}
