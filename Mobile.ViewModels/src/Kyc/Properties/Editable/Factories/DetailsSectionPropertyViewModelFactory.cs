/*
 * Maps each details-section property to its view model. Text and date fields come from the
 * inherited EditablePropertiesFactory creators, and the country picker comes from the injected
 * list-properties factory. Nothing is cached here: every call delegates again and returns what
 * that creator builds. A property value without a case throws.
 */
using System;
using Core.Container;
using Mobile.Domain.Connection;
using Mobile.Domain.Kyc;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation;
using Mobile.ViewModels.Kyc.Properties.Selectable.Factories;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.Factories
{
    /// <summary>
    /// The fields of the details section: text and date fields from the editable properties, the country from the
    /// list properties.
    /// </summary>
    public class DetailsSectionPropertyViewModelFactory : EditablePropertiesFactory, IDetailsSectionPropertyViewModelFactory
    {
        private readonly IListPropertiesFactory _listPropertiesFactory;

        /// <summary>
        /// Every dependency except the list factory goes to the base, which uses them to build
        /// adapters, validators and validation.
        /// </summary>
        public DetailsSectionPropertyViewModelFactory(IKycProfileValueAdapterFactory valueAdapterFactory,
            IFactory<IDateOfBirthPropertyValidator> dateOfBirthPropertyValidatorFactory,
            IFactory<IKycProfilePhonePropertyViewModelValidator> kycProfilePhonePropertyViewModelValidatorFactory,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IValidationAdapterFactory validationAdapterFactory,
            IListPropertiesFactory listPropertiesFactory)
            : base(valueAdapterFactory, dateOfBirthPropertyValidatorFactory, kycProfilePhonePropertyViewModelValidatorFactory,
                cIdMainConnectionStatusProvider, validationAdapterFactory)
        {
            _listPropertiesFactory = listPropertiesFactory;
        }

        /// <summary>
        /// Each case only delegates. A new enum member needs a case here, or Create throws for it.
        /// </summary>
        public IKycProfilePropertyViewModel Create(KycDetailsSectionsProperty property)
        {
            switch (property)
            {
                case KycDetailsSectionsProperty.FirstName:
                    return CreateFirstName();
                case KycDetailsSectionsProperty.LastName:
                    return CreateLastName();
                case KycDetailsSectionsProperty.DateOfBirth:
                    return CreateDateOfBirth();
                case KycDetailsSectionsProperty.Country:
                    // Country is a list field, so it comes from the list-properties factory rather
                    // than from the base's editable creators.
                    return _listPropertiesFactory.CreateCountry();
                case KycDetailsSectionsProperty.Phone:
                    return CreatePhone();
                case KycDetailsSectionsProperty.StreetAddress:
                    return CreateStreetAddress();
                case KycDetailsSectionsProperty.City:
                    return CreateCity();
                case KycDetailsSectionsProperty.Zip:
                    return CreateZip();
                default:
                    // An undefined or unmapped value, such as an integer cast to the enum, throws
                    // ArgumentOutOfRangeException carrying that value.
                    throw new ArgumentOutOfRangeException(nameof(property), property, null);
            }
        }
    }
}
