/*
 * Two entry points for account activation; the Try variant returns a bool.
 */
namespace Mobile.ViewModels.Kyc
{
    public interface IActivateAccountService
    {
        void ShowSubmittedDialogOrNavigate();
        bool TryNavigateToActivateAccountIfNeed();
    }
}
