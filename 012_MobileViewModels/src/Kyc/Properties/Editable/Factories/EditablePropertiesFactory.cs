using System;
using Core.Container;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Connection;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters;
using Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.Factories
{
    /// <summary>
    /// Shared base of the KYC property view model factories: value adapters bound to the profile
    /// and the validators the editable properties use.
    /// </summary>
    public class EditablePropertiesFactory
    {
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

        protected IKycProfileValueAdapter<TValue> CreateAdapter<TValue>(Func<IKycProfile, TValue> valueGetter, Action<IKycProfile, TValue> valueSetter,
            Func<IKycProfileValidityInformation, bool> validityInformationValueGetter)
        {
            return ValueAdapterFactory.CreateAdapter(valueGetter, valueSetter, validityInformationValueGetter);
        }
    }
}
