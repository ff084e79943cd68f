/*
 * Base for confirmation dialogs that report the chosen button through a TaskCompletionSource.
 * Submit and Cancel call Complete, which records the button only once. Depending on the
 * navigation-locked flag, it then either sets the result at once or closes the dialog through the
 * navigation service. Dispose also calls SetResult, so a dialog dismissed without a button still
 * completes the task with a default derived from which buttons are visible.
 */
using System.Threading.Tasks;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Dialogs.Base
{
    public abstract class ConfirmationDialogFragmentViewModelBase : ViewModel, IConfirmationDialogFragmentViewModelBase
    {
        /// <summary>
        /// When true, Complete sets the result immediately instead of asking the navigation service
        /// to close the dialog.
        /// </summary>
        private readonly bool _navigationLockedButCommandsShouldWork;
        private readonly INavigationService _navigationService;
        private readonly TaskCompletionSource<DialogButton> _taskCompletionSource;
        private bool _isCompleted;
        private DialogButton? _result;
        public abstract string AnalyticScreenId { get; }

        protected ConfirmationDialogFragmentViewModelBase(TaskCompletionSource<DialogButton> taskCompletionSource,
            string title, string content,
            string okButton, string cancelButton,
            INavigationService navigationService,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            bool navigationLockedButCommandsShouldWork = false)
        {
            Title = title;
            Content = content;
            OkButtonText = okButton;
            CancelButtonText = cancelButton;
            _taskCompletionSource = taskCompletionSource;
            _navigationService = navigationService;
            _navigationLockedButCommandsShouldWork = navigationLockedButCommandsShouldWork;

            SubmitCommand = asyncMobileRelayCommandFactory.Create(() =>
            {
                Complete(DialogButton.Positive);
                return Task.CompletedTask;
            });

            CancelCommand = asyncMobileRelayCommandFactory.Create(() =>
            {
                Complete(DialogButton.Negative);
                return Task.CompletedTask;
            });
        }

        public string Title { get; }
        public string Content { get; }
        public string OkButtonText { get; }
        public string CancelButtonText { get; }

        public bool IsOkButtonVisible => OkButtonText.HasChars();
        public bool IsCancelButtonVisible => CancelButtonText.HasChars();
        public IAsyncMobileRelayCommand SubmitCommand { get; }
        public IAsyncMobileRelayCommand CancelCommand { get; }

        protected void Complete(DialogButton dialogButton)
        {
            // Ignores every press after the first, so the task reports only the first button
            // chosen.
            if (_isCompleted)
                return;

            _isCompleted = true;
            _result = dialogButton;

            if (_navigationLockedButCommandsShouldWork)
                SetResult();
            else
                _navigationService.TryDisposeAndClose(this);
        }

        /// <summary>
        /// Without a recorded button it derives one: Negative if a cancel text exists, else
        /// Positive if an OK text exists, else Neutral. Example: empty cancel text and OK text
        /// present gives Positive.
        /// </summary>
        private void SetResult()
        {
            if (_result.HasValue)
            {
                _taskCompletionSource.TrySetResult(_result.Value);
                // Cleared after use; a later call from Dispose then computes a default, but
                // TrySetResult leaves the already-completed task unchanged.
                _result = null;
            }
            else
            {
                var result = IsCancelButtonVisible
                    ? DialogButton.Negative
                    : IsOkButtonVisible ? DialogButton.Positive : DialogButton.Neutral;
                _taskCompletionSource.TrySetResult(result);
            }
        }

        public virtual void Dispose()
        {
            SubmitCommand.Dispose();
            CancelCommand.Dispose();
            // Runs after the commands are disposed, so the awaiting caller always gets a result
            // when the dialog is disposed.
            SetResult();
        }
    }
}
