/*
 * Modal confirmation dialog that takes all of its behavior from the base class, including the
 * navigation-locked option. It adds only its analytics screen id. Unlike the modeless variant, it
 * has no command for touches outside the dialog.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.Base
{
    public sealed class ModalConfirmationDialogFragmentViewModel : ConfirmationDialogFragmentViewModelBase, IModalConfirmationDialogFragmentViewModel
    {
        public ModalConfirmationDialogFragmentViewModel(TaskCompletionSource<DialogButton> taskCompletionSource,
            string title, string content,
            string okButton, string cancelButton,
            INavigationService navigationService,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            bool navigationLockedButCommandsShouldWork = false)
            : base(taskCompletionSource, title, content, okButton, cancelButton, navigationService, asyncMobileRelayCommandFactory,
                navigationLockedButCommandsShouldWork)
        {
        }

        public override string AnalyticScreenId { get; } = "ModalConfirmationDialog";
    }
}
