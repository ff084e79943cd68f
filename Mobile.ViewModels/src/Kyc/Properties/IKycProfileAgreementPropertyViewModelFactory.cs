/*
 * Creates the user-agreement property view model, which also serves as a final-section property.
 */
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;

namespace Mobile.ViewModels.Kyc.Properties
{
    public interface IKycProfileAgreementPropertyViewModelFactory
    {
        IKycProfileAgreementPropertyViewModel CreateUserAgreement();
    }
}
