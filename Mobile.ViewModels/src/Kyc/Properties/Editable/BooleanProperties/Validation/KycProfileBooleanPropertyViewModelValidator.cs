/*
 * Checks a boolean profile property against one expected value. A rule on Value returns the
 * configured message when the value differs and null when it matches.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties.Validation
{
    public class KycProfileBooleanPropertyViewModelValidator : MobileValidatorBase<IKycProfileBooleanPropertyViewModel>
    {
        private readonly bool _correctValue;
        private readonly string _errorMessage;

        public KycProfileBooleanPropertyViewModelValidator(bool correctValue, string errorMessage)
        {
            _correctValue = correctValue;
            _errorMessage = errorMessage;
  
            AddRule(model => model.Value, MustHaveCorrectValue);
        }

        private string MustHaveCorrectValue(IKycProfileBooleanPropertyViewModel viewmodel)
        {
            // With correctValue true, a value of false yields _errorMessage and a value of true
            // yields null.
            return _correctValue != viewmodel.Value ? _errorMessage : null;
        }
    }
}
