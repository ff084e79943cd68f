/*
 * Entry points for the confirmation-required dialog, one per blocked action, each taking a token
 * that both the dialog and any resend request receive.
 */
namespace Mobile.ViewModels.Accounts.EmailConfirmation
{
    using System.Threading.Tasks;
    using Core.Tools.Cancellation;

    public interface IConfirmationRequiredDialogService
    {
        Task ShowForSelect(IPublicCancellationToken publicCancellationToken);
        Task ShowForSelectForApplicationBroker(IPublicCancellationToken publicCancellationToken);
        Task ShowForManage(IPublicCancellationToken publicCancellationToken);
        Task ShowForInteractWithStrategies(IPublicCancellationToken publicCancellationToken);
    }
}
