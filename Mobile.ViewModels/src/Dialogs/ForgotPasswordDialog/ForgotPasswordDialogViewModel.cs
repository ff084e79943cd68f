/*
 * Drives the forgot-password dialog. The email lives in a thread-safe field whose change callback
 * makes the submit command re-check CanSubmit. Submit is allowed only while the validator returns
 * no error message for the current email. Submitting sends a reset request with the dialog's
 * private cancellation token, then shows a success, connection-error or generic error message
 * based on the result. Dispose cancels that token, so a pending request or message box is dropped
 * when the dialog goes away.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.CId;
using Mobile.Domain.CId.ELRONEX;
using Mobile.Domain.Promises;
using Mobile.Domain.Trading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation.Dialogs;

namespace Mobile.ViewModels.Dialogs.ForgotPasswordDialog
{
    [Export(typeof(IForgotPasswordDialogViewModel), InstanceKind.PerDependency)]
    public sealed class ForgotPasswordDialogViewModel : SimpleDialogViewModelBase, IForgotPasswordDialogViewModel
    {
        private readonly IDialogService _dialogService;
        /// <summary>
        /// Created with a callback in the constructor; disposed in Dispose before the token is
        /// canceled.
        /// </summary>
        private readonly IMobileThreadSafeField<string> _email;
        private readonly IForgotCIdPasswordService _forgotCIdPasswordService;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly ForgotPasswordDialogEmailValidator _validator;

        public ForgotPasswordDialogViewModel(IAsyncMobileRelayCommandFactory mobileRelayCommandFactory, INavigationService navigationService,
            IDialogService dialogService, IForgotCIdPasswordService forgotCIdPasswordService, ForgotPasswordDialogEmailValidator emailValidator,
            IPrivateCancellationTokenFactory cancellationTokenFactory) : base(mobileRelayCommandFactory, navigationService)
        {
            _privateCancellationToken = cancellationTokenFactory.Create();
            _dialogService = dialogService;
            _forgotCIdPasswordService = forgotCIdPasswordService;
            _validator = emailValidator;

            // The callback raises CanExecuteChanged so the submit button re-queries CanSubmit as
            // the email changes.
            _email = MobileThreadSafeFields.CreateMutable<string>(this, () =>
            {
                SubmitCommand.RaiseCanExecuteChanged();
            });
        }

        public string Email
        {
            get => _email.Get();
            set => _email.Set(value);
        }

        public string Description => MobileStrings.PleaseEnterYourEmailToResetYourPassword;

        /// <summary>
        /// Prefilling an email through InitializeAsync makes this false, so focus is requested only
        /// when no email was given.
        /// </summary>
        public bool InputTextFocused => !Email.HasChars();

        public override string AnalyticScreenId => "ForgotPassword";

        public override string Title => MobileStrings.ForgotPassword;

        /// <summary>
        /// Re-initialization is allowed, so a later call replaces the email with the new
        /// parameter's value, which may be null.
        /// </summary>
        public Task InitializeAsync(ForgotPasswordDialogViewModelParameters parameter)
        {
            Email = parameter.Email;
            return Task.CompletedTask;
        }

        public Task InitializeAsync(object parameter)
        {
            // Anything that is not a parameters object, including null, becomes a new parameters
            // object whose Email is null.
            return InitializeAsync(parameter as ForgotPasswordDialogViewModelParameters ?? new ForgotPasswordDialogViewModelParameters());
        }

        public bool IsSecondInitializationAllowed => true;

        protected override void OnCancel()
        {
        }

        protected override Task OnSubmit()
        {
            return SendResetPasswordRequest();
        }

        protected override bool CanSubmit()
        {
            // Holds the validator's error text for the email; null means no error, and only then
            // is submit enabled.
            string? passwordValid = _validator.GetErrorMessage(Email);
            return passwordValid == null;
        }

        private async Task SendResetPasswordRequest()
        {
            // Canceling the private token in Dispose cancels this request; a null result, checked
            // next, ends the method with no message.
            ForgotPasswordResult? result = await _forgotCIdPasswordService.SendForgotPasswordRequestAsync(Email, _privateCancellationToken.PublicToken).HandleCancellation();

            if (result == null)
            {
                return;
            }

            if (result.Succeed)
            {
                await ShowSuccessDialog();
            }
            else
            {
                await ShowFailDialog(result);
            }
        }

        private async Task ShowSuccessDialog()
        {
            await _dialogService.ShowMessageBoxAsync(Title, string.Format(MobileStrings.IfmiriNexIdAccountExistsFor_0_PasswordResetLinkWillBeSentToYourEmail, Email), MobileStrings.OK, _privateCancellationToken.PublicToken);
        }

        private async Task ShowFailDialog(ForgotPasswordResult result)
        {
            // Only CannotConnectToTheServer gets the connection message; every other error code
            // gets the generic error message.
            if (result.ErrorCode == ErrorCode.CannotConnectToTheServer)
            {
                await _dialogService.ShowMessageBoxAsync(MobileStrings.ConnectionError, MobileStrings.ConnectionErrorWithSuggestion, MobileStrings.Close, _privateCancellationToken.PublicToken);
            }
            else
            {
                await _dialogService.ShowMessageBoxAsync(MobileStrings.Error, MobileStrings.ErrorOccurredPleaseTryAgainLaterIfTheProblemPersistPleaseContactSupport, MobileStrings.Close, _privateCancellationToken.PublicToken);
            }
        }

        public override void Dispose()
        {
            _email.Dispose();
            // Canceling here also dismisses any message box still waiting on this token.
            _privateCancellationToken.TryCancel();
            base.Dispose();
        }
    }

    /// <summary>
    /// Passed to InitializeAsync; Email stays null unless the caller sets it.
    /// </summary>
    public sealed class ForgotPasswordDialogViewModelParameters
    {
        public string? Email { get; set; }
    }
}
