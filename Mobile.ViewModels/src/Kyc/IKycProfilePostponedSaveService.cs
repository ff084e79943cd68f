/*
 * Single entry point that requests a postponed save of the KYC profile.
 */
namespace Mobile.ViewModels.Kyc
{
    public interface IKycProfilePostponedSaveService
    {
        void PostponedSave();
    }
}
