/*
 * A validator contract with no members of its own; CreatePhone asks its factory for one each time
 * it builds a phone field.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation
{
    public interface IKycProfilePhonePropertyViewModelValidator : IAbstractValidator
    {
    }
}
