/*
 * Common dialog entry points that log each call and delegate to the dialog fragment service, which
 * is resolved lazily on first use. The bool confirmation methods map the pressed DialogButton to
 * true only for Positive and always report success. A negative answer therefore comes back as a
 * successful result holding false. ShowDialogAsync returns the raw button instead, while the
 * message box and the price alert discard the result.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Services.Dialogs
{
    public class DialogServiceBase
    {
        /// <summary>
        /// The logger is named after the IDialogService interface rather than after this class.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("IDialogService");
        private readonly Lazy<IDialogFragmentService> _dialogFragmentServiceLazy;

        public DialogServiceBase(Lazy<IDialogFragmentService> dialogFragmentServiceLazy)
        {
            _dialogFragmentServiceLazy = dialogFragmentServiceLazy;
        }

        protected void Log(string methodName, string title = null)
        {
            // Logs at most the first 40 characters of the title. For example, a 100-character
            // title logs characters 0 to 39, and a null title logs nothing after the words "with
            // title".
            var visibleTitle = title?.Substring(0, Math.Min(title.Length, 40));
            _logger.Info($"{methodName} with title {visibleTitle}");
        }

        public async Task ShowMessageBoxAsync(string title,
            string content,
            string button,
            IPublicCancellationToken cancellationToken)
        {
            Log(nameof(ShowMessageBoxAsync), title);
            // Passes String.Empty as the cancel button text and discards the pressed button.
            await _dialogFragmentServiceLazy.Value.ShowConfirmationDialogAsync(title, content, button, String.Empty, cancellationToken);
        }

        public async Task ShowPriceAlertAsync(string title,
            string content)
        {
            Log(nameof(ShowPriceAlertAsync), title);
            await _dialogFragmentServiceLazy.Value.ShowPriceAlertDialogAsync(title, content);
        }

        public async Task<DialogResult<bool>> ShowModalConfirmationWithNavigationLockAsync(string title,
            string content,
            string okButton,
            string cancelButton,
            IPublicCancellationToken cancellationToken)
        {
            // Logs under the ShowModalConfirmationAsync name, so locked and unlocked modal calls
            // look the same in the log.
            Log(nameof(ShowModalConfirmationAsync), title);
            var result = await _dialogFragmentServiceLazy.Value.ShowModalConfirmationDialogAsyncWithLockedNavigation(title, content, okButton, cancelButton, cancellationToken);
            var isSuccess = result == DialogButton.Positive;

            return DialogResult.Success(isSuccess);
        }

        public async Task<DialogResult<bool>> ShowModalConfirmationAsync(string title,
            string content,
            string okButton,
            string cancelButton,
            IPublicCancellationToken cancellationToken)
        {
            Log(nameof(ShowModalConfirmationAsync), title);
            var result = await _dialogFragmentServiceLazy.Value.ShowModalConfirmationDialogAsync(title, content, okButton, cancelButton, cancellationToken);
            var isSuccess = result == DialogButton.Positive;

            return DialogResult.Success(isSuccess);
        }

        public async Task<DialogResult<bool>> ShowConfirmationAsync(string title,
            string content,
            string okButton,
            string cancelButton,
            IPublicCancellationToken cancellationToken)
        {
            Log(nameof(ShowConfirmationAsync), title);
            var result = await _dialogFragmentServiceLazy.Value.ShowConfirmationDialogAsync(title, content, okButton, cancelButton, cancellationToken);
            var isSuccess = result == DialogButton.Positive;

            return DialogResult.Success(isSuccess);
        }

        /// <summary>
        /// This method is virtual. Missing button titles become empty strings, and the call uses
        /// PublicCancellationToken.None.
        /// </summary>
        public virtual async Task<DialogResult<DialogButton>> ShowDialogAsync(
            string title,
            string content,
            string positiveButtonTitle = null,
            string negativeButtonTitle = null)
        {
            Log(nameof(ShowDialogAsync), title);
            var result = await _dialogFragmentServiceLazy.Value.ShowConfirmationDialogAsync(title,
                content,
                positiveButtonTitle ?? String.Empty,
                negativeButtonTitle ?? String.Empty,
                PublicCancellationToken.None);

            // Wraps the button as it is, so a Negative press still yields a successful result.
            return DialogResult.Success(result);
        }
    }
}
