/*
 * Builds the fixed text fields and the date-of-birth field of the KYC profile form. Each creator
 * pairs a localized title, a display group and an input kind with three lambdas. The first reads a
 * profile member, the second writes it, and the third picks that member's validity flag from the
 * server's validity information. These lambdas become a new value adapter, which a new view model
 * then wraps. Derived factories reuse the stored dependencies and CreateAdapter.
 */
using System;
using Core.Container;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Connection;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.Factories
{
    /// <summary>
    /// Shared base of the KYC property view model factories: value adapters bound to the profile
    /// and the validators the editable properties use; it creates the fixed text and date fields.
    /// </summary>
    public class EditablePropertiesFactory : IEditablePropertiesFactory
    {
        /// <summary>
        /// Protected and read-only, so derived factories build with the same dependencies as the
        /// base creators.
        /// </summary>
        protected readonly IKycProfileValueAdapterFactory ValueAdapterFactory;
        protected readonly IFactory<IDateOfBirthPropertyValidator> DateOfBirthPropertyValidatorFactory;
        protected readonly IFactory<IKycProfilePhonePropertyViewModelValidator> KycProfilePhonePropertyViewModelValidatorFactory;
        protected readonly ICIdMainConnectionStatusProvider CIdMainConnectionStatusProvider;
        protected readonly IValidationAdapterFactory ValidationAdapterFactory;

        public EditablePropertiesFactory(IKycProfileValueAdapterFactory valueAdapterFactory,
            IFactory<IDateOfBirthPropertyValidator> dateOfBirthPropertyValidatorFactory,
            IFactory<IKycProfilePhonePropertyViewModelValidator> kycProfilePhonePropertyViewModelValidatorFactory,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IValidationAdapterFactory validationAdapterFactory)
        {
            ValueAdapterFactory = valueAdapterFactory;
            DateOfBirthPropertyValidatorFactory = dateOfBirthPropertyValidatorFactory;
            KycProfilePhonePropertyViewModelValidatorFactory = kycProfilePhonePropertyViewModelValidatorFactory;
            CIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            ValidationAdapterFactory = validationAdapterFactory;
        }

        /// <summary>
        /// Name fields use the PersonName kind and the personal-info group. The title lambda reads
        /// the localized string each time the title is requested.
        /// </summary>
        public IKycProfileStringPropertyViewModel CreateFirstName() =>
            CreateString(() => MobileStrings.Kyc_FirstName, PropertyGroupNumbers.PersonalInfoGroupNumber, StringPropertyKind.PersonName,
                p => p.FirstName, (p, v) => p.FirstName = v, v => v.FirstNameValid);

        public IKycProfileStringPropertyViewModel CreateLastName() =>
            CreateString(() => MobileStrings.Kyc_LastName, PropertyGroupNumbers.PersonalInfoGroupNumber, StringPropertyKind.PersonName,
                p => p.Surname, (p, v) => p.Surname = v, v => v.SurnameValid);

        /// <summary>
        /// Phone is the only text creator that passes a validator, and it asks the validator
        /// factory for one on each call rather than once.
        /// </summary>
        public IKycProfileStringPropertyViewModel CreatePhone() =>
            CreateString(() => MobileStrings.Kyc_Phone, PropertyGroupNumbers.PersonalInfoGroupNumber, StringPropertyKind.Phone,
                p => p.Phone, (p, v) => p.Phone = v, v => v.PhoneValid, KycProfilePhonePropertyViewModelValidatorFactory.Create());

        /// <summary>
        /// Street address and city are capitalized single-line texts in the address group.
        /// </summary>
        public IKycProfileStringPropertyViewModel CreateStreetAddress() =>
            CreateString(() => MobileStrings.Kyc_StreetAddress, PropertyGroupNumbers.AddressGroupNumber, StringPropertyKind.SingleLineCapText,
                p => p.StreetAddress, (p, v) => p.StreetAddress = v, v => v.StreetAddressValid);

        public IKycProfileStringPropertyViewModel CreateCity() =>
            CreateString(() => MobileStrings.Kyc_City, PropertyGroupNumbers.AddressGroupNumber, StringPropertyKind.SingleLineCapText,
                p => p.City, (p, v) => p.City = v, v => v.CityValid);

        /// <summary>
        /// Zip differs from city only in its kind, SingleLineNoCapText.
        /// </summary>
        public IKycProfileStringPropertyViewModel CreateZip() =>
            CreateString(() => MobileStrings.Kyc_Zip, PropertyGroupNumbers.AddressGroupNumber, StringPropertyKind.SingleLineNoCapText,
                p => p.Zip, (p, v) => p.Zip = v, v => v.ZipValid);

        /// <summary>
        /// Email sits in the personal-info group and, having no validator passed, gets
        /// EmptyValidator.Instance.
        /// </summary>
        public IKycProfileStringPropertyViewModel CreateEmail() =>
            CreateString(() => MobileStrings.Kyc_Email, PropertyGroupNumbers.PersonalInfoGroupNumber, StringPropertyKind.SingleLineNoCapText,
                p => p.Email, (p, v) => p.Email = v, v => v.EmailValid);

        /// <summary>The date picker starts at the youngest allowed age when no date is given.</summary>
        public IKycProfileDatePropertyViewModel CreateDateOfBirth() =>
            new KycProfileDatePropertyViewModel(null, () => MobileStrings.Kyc_DateOfBirth, PropertyGroupNumbers.PersonalInfoGroupNumber,
                CreateAdapter(p => p.DateOfBirth, (p, v) => p.DateOfBirth = v, v => v.DateOfBirthValid),
                DateOfBirthPropertyValidatorFactory.Create(), DateTime.Today.AddYears(-18), MobileStrings.Kyc_DateOfBirthHint,
                ValidationAdapterFactory);

        /// <summary>
        /// Every text field is built here from a new adapter and the shared validation adapter
        /// factory. When no validator is passed, EmptyValidator.Instance is used, so callers may
        /// omit it.
        /// </summary>
        private IKycProfileStringPropertyViewModel CreateString(Func<string> titleGetter, int groupId, StringPropertyKind kind,
            Func<IKycProfile, string> valueGetter, Action<IKycProfile, string> valueSetter,
            Func<IKycProfileValidityInformation, bool> validityGetter, IAbstractValidator validator = null)
        {
            return new KycProfileStringPropertyViewModel(titleGetter, groupId, kind, CreateAdapter(valueGetter, valueSetter, validityGetter),
                validator ?? EmptyValidator.Instance, ValidationAdapterFactory);
        }

        /// <summary>
        /// Protected so derived factories build adapters the same way; it passes the three lambdas
        /// unchanged to the adapter factory.
        /// </summary>
        protected IKycProfileValueAdapter<TValue> CreateAdapter<TValue>(Func<IKycProfile, TValue> valueGetter, Action<IKycProfile, TValue> valueSetter,
            Func<IKycProfileValidityInformation, bool> validityInformationValueGetter)
        {
            return ValueAdapterFactory.CreateAdapter(valueGetter, valueSetter, validityInformationValueGetter);
        }
    }
}
