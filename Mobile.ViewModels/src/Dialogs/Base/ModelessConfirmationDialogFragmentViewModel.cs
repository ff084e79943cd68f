/*
 * Modeless confirmation dialog that adds a command for touches outside it and a fixed analytics
 * screen id. The touch command completes the dialog like a button press, choosing the same default
 * button that the base class uses when no button was pressed. This variant always uses the base
 * default of navigation not locked, so completing closes the dialog.
 */
using System.Threading.Tasks;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.Base
{
    public class ModelessConfirmationDialogFragmentViewModel : ConfirmationDialogFragmentViewModelBase, IModelessConfirmationDialogFragmentViewModel
    {
        public ModelessConfirmationDialogFragmentViewModel(TaskCompletionSource<DialogButton> taskCompletionSource,
            string title, string content,
            string okButton, string cancelButton,
            INavigationService navigationService,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory)
            : base(taskCompletionSource, title, content, okButton, cancelButton, navigationService, asyncMobileRelayCommandFactory)
        {
            // Picks Negative when a cancel text exists, else Positive when an OK text exists, else
            // Neutral; the base ignores it if a button was already pressed.
            TouchedOutsideCommand = new MobileRelayCommand(() => Complete(IsCancelButtonVisible
                ? DialogButton.Negative
                : IsOkButtonVisible ? DialogButton.Positive : DialogButton.Neutral));
        }

        public IMobileCommand TouchedOutsideCommand { get; }
        public override string AnalyticScreenId { get; } = "ModelessConfirmationDialog";

        public override void Dispose()
        {
            // The base disposes its commands and sets the result before the outside-touch command
            // is disposed.
            base.Dispose();
            TouchedOutsideCommand.Dispose();
        }
    }
}
