/*
 * Builds the user-agreement property view model for the KYC profile. It reuses the
 * editable-property infrastructure of EditablePropertiesFactory, passing its validators,
 * connection status provider and validation adapter factory up to the base. It keeps its own
 * references to the terms document repository, collection, hyperlink and string providers, which
 * the created view model needs.
 */
using Core.Container.Attributes;
using Core.Container;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Connection;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation;
using Mobile.ViewModels.Kyc.Properties.Editable.Factories;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties
{
    /// <summary>
    /// Registered as transient, so each resolution of the interface produces a new factory
    /// instance.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IKycProfileAgreementPropertyViewModelFactory))]
    public class KycProfileAgreementPropertyViewModelFactory : EditablePropertiesFactory, IKycProfileAgreementPropertyViewModelFactory
    {
        /// <summary>
        /// Supplies the broker-specific agreement text shown as the property caption.
        /// </summary>
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly IHyperlinkViewModelFactory     _hyperlinkViewModelFactory;
        private readonly IKycTermsDocumentRepository    _kycTermsDocumentRepository;
        /// <summary>
        /// The same instance is given to the base constructor and kept here so it can also be
        /// handed to each created view model.
        /// </summary>
        private readonly IValidationAdapterFactory      _validationAdapterFactory;
        private readonly IViewModelCollectionFactory    _viewModelCollectionFactory;

        public KycProfileAgreementPropertyViewModelFactory(IKycProfileValueAdapterFactory valueAdapterFactory,
                                                           IFactory<IDateOfBirthPropertyValidator> dateOfBirthPropertyValidatorFactory,
                                                           IFactory<IKycProfilePhonePropertyViewModelValidator> kycProfilePhonePropertyViewModelValidatorFactory,
                                                           ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
                                                           IKycTermsDocumentRepository kycTermsDocumentRepository,
                                                           IViewModelCollectionFactory viewModelCollectionFactory,
                                                           IHyperlinkViewModelFactory hyperlinkViewModelFactory,
                                                           IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
                                                           IValidationAdapterFactory validationAdapterFactory) :
            base(valueAdapterFactory,
                 dateOfBirthPropertyValidatorFactory,
                 kycProfilePhonePropertyViewModelValidatorFactory,
                 cIdMainConnectionStatusProvider,
                 validationAdapterFactory)
        {
            _kycTermsDocumentRepository    = kycTermsDocumentRepository;
            _viewModelCollectionFactory    = viewModelCollectionFactory;
            _hyperlinkViewModelFactory     = hyperlinkViewModelFactory;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _validationAdapterFactory      = validationAdapterFactory;
        }

        public IKycProfileAgreementPropertyViewModel CreateUserAgreement()
        {
            // The adapter binds the UserAgreement profile field: the first lambda reads it, the
            // second writes a new value back, and the third reads UserAgreementValid.
            var adapter = CreateAdapter(p => p.UserAgreement, (p, v) => p.UserAgreement = v, v => v.UserAgreementValid);

            // The caption is passed as a delegate, so ProfileManagementAgreement is read each time
            // the view model invokes it, not once here; EmptyValidator.Instance is passed as the
            // property's validator.
            return new KycProfileAgreementPropertyViewModel(() => _brokerSpecificStringsProvider.ProfileManagementAgreement,
                                                            adapter,
                                                            EmptyValidator.Instance,
                                                            _kycTermsDocumentRepository,
                                                            _viewModelCollectionFactory,
                                                            _hyperlinkViewModelFactory,
                                                            _validationAdapterFactory);
        }
    }
}
