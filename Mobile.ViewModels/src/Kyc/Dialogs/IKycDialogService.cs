/*
 * Shows the three KYC profile status dialogs, validated, rejected and submitted; each call is
 * awaitable.
 */
using System.Threading.Tasks;

namespace Mobile.ViewModels.Kyc.Dialogs
{
    public interface IKycDialogService
    {
        Task ShowProfileValidatedDialogAsync();
        Task ShowProfileRejectedDialogAsync();
        Task ShowProfileSubmittedDialogAsync();
    }
}
