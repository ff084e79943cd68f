/*
 * Validates a date-of-birth property by delegating to the minimum-age check. A rule on Value
 * returns that check's error message when it reports an error and null otherwise. A single shared
 * instance is exported.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation
{
    [Export(InstanceKind.Singleton, typeof(IDateOfBirthPropertyValidator))]
    public class DateOfBirthPropertyValidator : MobileValidatorBase<IKycProfileDatePropertyViewModel>, IDateOfBirthPropertyValidator
    {
        private readonly IKycProfileMinAgeValidator _kycProfileMinAgeValidator;
        
        public DateOfBirthPropertyValidator(IKycProfileMinAgeValidator kycProfileMinAgeValidator)
        {
            _kycProfileMinAgeValidator = kycProfileMinAgeValidator;
            
            AddRule(nameof(IKycProfileDatePropertyViewModel.Value), Validate);
        }
        
        private string Validate(IKycProfileDatePropertyViewModel viewModel)
        {
            // HasError and ErrorMessage both come from the injected minimum-age validator, so
            // changing the age limit or its text happens there.
            return _kycProfileMinAgeValidator.HasError(viewModel) ? _kycProfileMinAgeValidator.ErrorMessage : null;
        }
    }
}
