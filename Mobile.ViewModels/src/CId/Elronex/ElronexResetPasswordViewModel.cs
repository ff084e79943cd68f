/*
 * Drives the screen that asks the server to send a password-reset link to an email address. Each
 * change to Email re-queries the reset command's CanExecute, and the validator runs on each
 * property change. The command starts a request whose success handler shows a confirmation and
 * closes the page, and whose failure handler chooses a reaction by error code. A BadEmail reply
 * sets IsRequestFailedWithError. While it is set, the validator reports the address as invalid.
 * The next CanExecute query clears it and reports the command as unavailable.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Core.Binding;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId;
using Mobile.Domain.CId.ELRONEX;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.Trading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Elronex;

/// <summary>
/// Contextual export under both the interface and the concrete type, so either can be requested
/// from the container.
/// </summary>
[Export(InstanceKind.Contextual, typeof(IElronexResetPasswordViewModel), typeof(ElronexResetPasswordViewModel))]
public sealed class ElronexResetPasswordViewModel : ViewModelWithValidation, IElronexResetPasswordViewModel, IConnectionIndependentPageViewModel, INavigatableViewModel,
                                                IPageViewModelWithoutTradeTabsBelow, IPageViewModelShownInCurrentApp,
                                                INavigatableViewModelWithParameter<ElronexResetPasswordViewModelParameter>,
                                                IRequireFullScreenTabletLayout
{
    private readonly IDialogService _dialogService;
    /// <summary>
    /// Thread-safe holder for Email; its change callback re-queries the reset command's CanExecute.
    /// </summary>
    private readonly IMobileThreadSafeField<string> _email;
    private readonly IForgotCIdPasswordService _forgotCIdPasswordService;
    private readonly INavigationService _navigationService;
    private readonly IPrivateCancellationToken _privateCancellationToken;

    public ElronexResetPasswordViewModel(
        [NotNull] IBuildConfiguration buildConfiguration,
        [NotNull] IForgotCIdPasswordService forgotCIdPasswordService,
        [NotNull] IDialogService dialogService,
        [NotNull] INavigationService navigationService,
        [NotNull] IPrivateCancellationTokenFactory privateCancellationTokenFactory,
        [NotNull] IValidationAdapterFactory validationAdapterFactory
    )
        : base(ElronexResetPasswordViewModelValidator.Instance, validationAdapterFactory, ValidationMode.OnPropertyChanged)
    {
        _forgotCIdPasswordService = forgotCIdPasswordService;
        _dialogService = dialogService;
        _navigationService = navigationService;

        // Private token owned by this instance; its public token goes to the reset request and it
        // is cancelled in Dispose.
        _privateCancellationToken = privateCancellationTokenFactory.Create();

        _email = MobileThreadSafeFields.CreateMutable<string>(this, OnEmailChanged);

        // The prompt is built once from the configured account-system name and does not change
        // afterwards.
        PromptText = string.Format(MobileStrings.ElronexResetPasswordView_PleaseEnterYour_0_Email, buildConfiguration.MiriNexIdName);

        ResetPasswordCommand = new MobileRelayCommand(ResetPassword, CanResetPassword);
    }

    /// <summary>
    /// Set only by a BadEmail failure and cleared by CanResetPassword, so it lasts for one
    /// CanExecute query.
    /// </summary>
    public bool IsRequestFailedWithError { get; private set; }

    public string Email
    {
        get => _email.Get();
        set => _email.Set(value);
    }

    public string PromptText { get; }

    public IMobileCommand ResetPasswordCommand { get; }
    public string AnalyticScreenId => "ElronexResetPassword";
    public string Title => MobileStrings.ResetPassword;

    /// <summary>
    /// Untyped entry point: null or any object other than the parameter record falls back to an
    /// empty email.
    /// </summary>
    public Task InitializeAsync(object parameter) => InitializeAsync(parameter as ElronexResetPasswordViewModelParameter ?? new ElronexResetPasswordViewModelParameter(string.Empty));

    /// <summary>
    /// Auto-property without a setter, so it always returns false.
    /// </summary>
    public bool IsSecondInitializationAllowed { get; }

    public Task InitializeAsync(ElronexResetPasswordViewModelParameter parameter)
    {
        Init(parameter);
        return Task.CompletedTask;
    }

    private void OnEmailChanged() => ResetPasswordCommand.RaiseCanExecuteChanged();

    /// <summary>
    /// Not a pure query: each call clears the failure flag. Right after a BadEmail failure it
    /// returns false once, whatever the email. Otherwise it needs a non-empty Email and no
    /// validation errors.
    /// </summary>
    private bool CanResetPassword()
    {
        TryResetIsRequestFailedWithError(out var oldValue);

        return !oldValue && Email.HasChars() && !HasErrors;
    }

    private void TryResetIsRequestFailedWithError(out bool oldValue)
    {
        oldValue = IsRequestFailedWithError;

        if (IsRequestFailedWithError)
        {
            IsRequestFailedWithError = false;
        }
    }

    /// <summary>
    /// The request is not awaited here; the outcome reaches OnResetPassword or OnResetPasswordError
    /// through the promise callbacks.
    /// </summary>
    private void ResetPassword() => _forgotCIdPasswordService.SendForgotPasswordRequestAsync(Email, _privateCancellationToken.PublicToken)
                                                             .OnSuccess(OnResetPassword, "E:\\jenkins\\workspace\\build\\build-57094-miriNexAndroid\\miriNex\\Mobile.ViewModels\\CId\\Elronex\\ElronexResetPasswordViewModel.cs")
                                                             .OnFailure(OnResetPasswordError, "E:\\jenkins\\workspace\\build\\build-57094-miriNexAndroid\\miriNex\\Mobile.ViewModels\\CId\\Elronex\\ElronexResetPasswordViewModel.cs");

    /// <summary>
    /// Chooses how to report a failed request: BadEmail is shown as a validation error on the
    /// field, and two known codes get fixed localized dialogs.
    /// </summary>
    private void OnResetPasswordError(ForgotPasswordResult result)
    {
        var errorCode = result.ErrorCode;

        if (errorCode != null)
        {
            switch (errorCode.Value)
            {
                case ErrorCode.BadEmail:
                    // The flag must be set before the Email notification so the validator sees it.
                    // The command refresh that follows reads and clears it, so the two calls
                    // cannot swap order.
                    IsRequestFailedWithError = true;
                    RaisePropertyChanged(nameof(Email));
                    ResetPasswordCommand.RaiseCanExecuteChanged();
                    return;
                case ErrorCode.RetryLater:
                    _dialogService.ShowMessageBoxAsync(MobileStrings.ConnectionError, MobileStrings.ConnectionErrorWithSuggestion, MobileStrings.OK, PublicCancellationToken.None);
                    return;
                case ErrorCode.InternalError:
                    _dialogService.ShowMessageBoxAsync(MobileStrings.TechnicalError, MobileStrings.TechnicalErrorCode4Description, MobileStrings.OK, PublicCancellationToken.None);
                    return;
            }
        }

        // Reached when the result has no error code or a code not handled above; shows the
        // server's description, or an empty text when there is none.
        _dialogService.ShowMessageBoxAsync(MobileStrings.Error, result.Error?.Description ?? string.Empty, MobileStrings.OK, PublicCancellationToken.None);
    }

    /// <summary>
    /// async void because it is used as a promise callback; the page closes only after the user
    /// dismisses the confirmation.
    /// </summary>
    private async void OnResetPassword(ServerResult result)
    {
        await _dialogService.ShowMessageBoxAsync(MobileStrings.LinkSent, MobileStrings.ElronexResetPasswordView_PasswordResetLinkHasBeenSentToYourEmail, MobileStrings.OK, PublicCancellationToken.None);
        _navigationService.TryDisposeAndClose(this);
    }

    public void Init(ElronexResetPasswordViewModelParameter parameter) => Email = parameter.Email;

    public override void Dispose()
    {
        // Cancels the token handed to a pending request before the command and the field are
        // disposed.
        _privateCancellationToken.TryCancel();
        ((IDisposable)ResetPasswordCommand).Dispose();
        _email.Dispose();
        base.Dispose();
    }
}

/// <summary>
/// Carries the email to prefill; Init copies it into Email, which also triggers validation and a
/// command refresh.
/// </summary>
public record ElronexResetPasswordViewModelParameter(string Email);

/// <summary>
/// Single shared instance with a private constructor, passed to the base class by the view model.
/// </summary>
public class ElronexResetPasswordViewModelValidator : MobileValidatorBase<ElronexResetPasswordViewModel>
{
    public static readonly ElronexResetPasswordViewModelValidator Instance = new ElronexResetPasswordViewModelValidator();
    private static readonly Regex _emailRegex = new Regex(@"^[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+(\.[a-z0-9,!#\$%&'\*\+/=\?\^_`\{\|}~-]+)*@[a-z0-9-]+(\.[a-z0-9-]+)*\.([a-z]{2,})$", RegexOptions.IgnoreCase);

    private ElronexResetPasswordViewModelValidator()
    {
        AddRule(model => model.Email, ValidateEmail);
    }

    /// <summary>
    /// Returns the localized message when invalid and null when valid. A pending server-side
    /// BadEmail rejection counts as invalid even if the address matches the pattern.
    /// </summary>
    private static string ValidateEmail(ElronexResetPasswordViewModel viewmodel)
    {
        return viewmodel.IsRequestFailedWithError || string.IsNullOrEmpty(viewmodel.Email) || !_emailRegex.IsMatch(viewmodel.Email)
            ? MobileStrings.PleaseEnterValidEmail
            : null;
    }
}
