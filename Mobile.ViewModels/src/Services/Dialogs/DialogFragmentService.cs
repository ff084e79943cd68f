/*
 * Shows dialog screens as navigation pushes and turns the user's answer into an awaitable result.
 * Each method creates a TaskCompletionSource, hands it to a new dialog view model, pushes that
 * view model and awaits the task until the view model sets a result. The variants differ in view
 * model type: modeless and modal confirmations, a modal confirmation that runs under a navigation
 * lock, a price alert without a token, and a chart tutorial confirmation.
 */
using System.Threading.Tasks;

using Core.Container.Attributes;
using Core.Tools.Cancellation;

using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services.Dialogs
{
    [Export(InstanceKind.Singleton, typeof(IDialogFragmentService))]
    public sealed class DialogFragmentService : IDialogFragmentService
    {
        private readonly IAsyncMobileRelayCommandFactory _asyncMobileRelayCommandFactory;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;
        private readonly INavigationState _navigationState;

        public DialogFragmentService(INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            INavigationState navigationState)
        {
            _navigationService = navigationService;
            _navigationCommandFactory = navigationCommandFactory;
            _asyncMobileRelayCommandFactory = asyncMobileRelayCommandFactory;
            _navigationState = navigationState;
        }

        public async Task<DialogButton> ShowConfirmationDialogAsync(string title,
            string content,
            string okButton,
            string cancelButton,
            IPublicCancellationToken publicCancellationToken)
        {
            // Every call gets its own completion source, so separate dialogs each await their own
            // answer.
            var taskCompletionSource = new TaskCompletionSource<DialogButton>(publicCancellationToken.SystemThreadingToken);

            var dialogViewModel = new ModelessConfirmationDialogFragmentViewModel(
                taskCompletionSource,
                title,
                content,
                okButton,
                cancelButton,
                _navigationService,
                _asyncMobileRelayCommandFactory);

            // The push happens before the await, so the dialog is already on the stack while this
            // method waits.
            _navigationService.Push(dialogViewModel);

            // Resumes when the dialog view model sets a result on the source. That DialogButton
            // becomes the return value.
            var positivePressed = await taskCompletionSource.Task;

            return positivePressed;
        }

        public async Task<DialogButton> ShowModalConfirmationDialogAsync(string title,
            string content,
            string okButton,
            string cancelButton,
            IPublicCancellationToken publicCancellationToken)
        {
            var taskCompletionSource = new TaskCompletionSource<DialogButton>(publicCancellationToken.SystemThreadingToken);

            // Same flow as the modeless confirmation, but it uses the modal view model with the
            // lock flag turned off.
            var dialogViewModel = new ModalConfirmationDialogFragmentViewModel(
                taskCompletionSource,
                title,
                content,
                okButton,
                cancelButton,
                _navigationService,
                _asyncMobileRelayCommandFactory,
                navigationLockedButCommandsShouldWork: false);

            _navigationService.Push(dialogViewModel);

            var positivePressed = await taskCompletionSource.Task;

            return positivePressed;
        }

        public async Task<DialogButton> ShowModalConfirmationDialogAsyncWithLockedNavigation(string title,
            string content,
            string okButton,
            string cancelButton,
            IPublicCancellationToken publicCancellationToken)
        {
            // Releases any existing lock so that the push below happens with navigation unlocked.
            if (_navigationState.IsLocked)
            {
                _navigationState.IsLocked = false;
            }

            var taskCompletionSource = new TaskCompletionSource<DialogButton>(publicCancellationToken.SystemThreadingToken);

            var dialogViewModel = new ModalConfirmationDialogFragmentViewModel(
                taskCompletionSource,
                title,
                content,
                okButton,
                cancelButton,
                _navigationService,
                _asyncMobileRelayCommandFactory,
                navigationLockedButCommandsShouldWork: true);

            _navigationService.Push(dialogViewModel);

            // Locks navigation once the dialog is on the stack, whether or not it was locked on
            // entry, and this method never unlocks it again. The view model was built with
            // navigationLockedButCommandsShouldWork set to true for this case.
            _navigationState.IsLocked = true;

            var positivePressed = await taskCompletionSource.Task;

            return positivePressed;
        }

        public async Task<DialogButton> ShowPriceAlertDialogAsync(string title,
            string content)
        {
            // No token is given here, so this await ends only when the dialog completes the
            // source.
            var taskCompletionSource = new TaskCompletionSource<DialogButton>();

            var dialogViewModel = new PriceAlertDialogViewModel(
                taskCompletionSource,
                title,
                content,
                _navigationService,
                _asyncMobileRelayCommandFactory);

            _navigationService.Push(dialogViewModel);

            var positivePressed = await taskCompletionSource.Task;

            return positivePressed;
        }

        public async Task<ChartTutorialConfirmationResult> ShowChartTutorialConfirmation(IPublicCancellationToken publicCancellationToken)
        {
            var taskCompletionSource = new TaskCompletionSource<ChartTutorialConfirmationResult>(publicCancellationToken.SystemThreadingToken);

            // This dialog gets the navigation command factory instead of the async relay command
            // factory that the other dialogs receive.
            var dialogViewModel = new ChartTutorialConfirmationDialogFragmentViewModel(
                taskCompletionSource,
                _navigationService,
                _navigationCommandFactory);

            _navigationService.Push(dialogViewModel);

            // The dialog's ChartTutorialConfirmationResult is returned unchanged.
            var neverShowAgainPressed = await taskCompletionSource.Task;

            return neverShowAgainPressed;
        }
    }
}
