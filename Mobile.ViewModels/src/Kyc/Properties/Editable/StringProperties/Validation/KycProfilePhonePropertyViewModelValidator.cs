using System.Linq;
using System.Text.RegularExpressions;
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation
{
    /// <summary>
    /// A phone number is digits with an optional leading "+", spaces and dashes, and at least 4 digits;
    /// an empty field is left to the required-field check.
    /// </summary>
    public class KycProfilePhonePropertyViewModelValidator : MobileValidatorBase<IKycProfileStringPropertyViewModel>,
        IKycProfilePhonePropertyViewModelValidator
    {
        private static readonly Regex PhoneNumberRegex = new Regex(@"^([\+]?[\d\- ]+)?$");

        public KycProfilePhonePropertyViewModelValidator()
        {
            AddRule(nameof(IKycProfileStringPropertyViewModel.Value), ValidatePhoneNumber);
        }

        private static string ValidatePhoneNumber(IKycProfileStringPropertyViewModel viewModel)
        {
            var phoneNumber = viewModel.Value;
            if (phoneNumber.IsNullOrEmpty())
            {
                return NoError;
            }

            return PhoneNumberRegex.IsMatch(phoneNumber) && phoneNumber.Count(char.IsDigit) >= 4
                ? NoError
                : MobileStrings.PleaseEnterValidPhoneNumber;
        }
    }
}
