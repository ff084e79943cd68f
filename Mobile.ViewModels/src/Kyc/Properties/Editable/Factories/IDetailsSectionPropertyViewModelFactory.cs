/*
 * Declares a factory that turns one KYC details-section property model into the view model shown
 * for it.
 */
using Mobile.ViewModels.Kyc.Properties;
using Mobile.Domain.Kyc;

namespace Mobile.ViewModels.Kyc.Properties.Editable.Factories
{
    public interface IDetailsSectionPropertyViewModelFactory
    {
        IKycProfilePropertyViewModel Create(KycDetailsSectionsProperty property);
    }
}
