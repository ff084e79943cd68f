/*
 * Decides whether a date property holds a birth date too recent for the minimum age of 18. It uses
 * the local time service's UTC now.
 */
using Core.Container.Attributes;
using Mobile.Domain.Time;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation
{
    [Export(InstanceKind.Instance, typeof(IKycProfileMinAgeValidator))]
    public class KycProfileMinAgeValidator : IKycProfileMinAgeValidator
    {
        private readonly ILocalTimeService _localTimeService;

        public KycProfileMinAgeValidator(ILocalTimeService localTimeService) => _localTimeService = localTimeService;

        public string ErrorMessage => MobileStrings.ProfileManagement_UserAgeIsUnder18YearsOldErrorMessage;

        public bool HasError(IKycProfileDatePropertyViewModel viewModel)
        {
            // The cutoff is today's date at midnight minus 18 years. A birth date on or after that
            // day, at any time of day, counts as too young.
            var date = _localTimeService.LocalUtcNow.AddYears(-18).Date;

            // A null Value makes the lifted comparison false, so an empty date reports no error
            // here.
            return viewModel.Value >= date;
        }
    }
}
