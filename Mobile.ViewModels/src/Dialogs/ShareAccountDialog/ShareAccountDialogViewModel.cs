/*
 * A two-step dialog that collects an email or ID and hands it back to the caller through a
 * TaskCompletionSource<string>. The first step shows the share title and description.
 * SwitchToNextStepCommand sets IsNextStep, replaces the description with the acknowledgement text
 * and refreshes the calculated title to the disclaimer. ShareCommand closes the dialog and
 * completes the task with the trimmed input; CancelCommand closes it and cancels the task. The
 * share and next-step commands are enabled only while the input has non-whitespace characters, and
 * they re-check this on every EmailOrId change.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.ShareAccountDialog
{
    [Export(typeof(IShareAccountDialogViewModel), InstanceKind.Transient)]
    public sealed class ShareAccountDialogViewModel : ViewModel, IShareAccountDialogViewModel
    {
        private readonly IMobileThreadSafeField<string> _description;
        private readonly IMobileThreadSafeField<string> _emailOrId;
        private readonly IMobileThreadSafeField<bool> _isNextStep;
        private readonly INavigationService _navigationService;
        private readonly TaskCompletionSource<string> _taskCompletionSource;
        private readonly ICalculatedField<string> _title;

        public ShareAccountDialogViewModel(
            ICIdTraderAccount cIdTraderAccount,
            TaskCompletionSource<string> taskCompletionSource,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            INavigationService navigationService,
            IAccountSharingService accountSharingService,
            IDialogService dialogService,
            ICIdLoggedInUserService loggedInUserService)
        {
            _navigationService = navigationService;
            _taskCompletionSource = taskCompletionSource;

            CancelCommand = mobileRelayCommandFactory.Create(OnCancel);
            ShareCommand = mobileRelayCommandFactory.Create(OnSharing, CanShare);
            // _isNextStep is created before _title because the title calculation reads IsNextStep.
            _isNextStep = MobileThreadSafeFields.CreateMutable(this, false);
            _description = MobileThreadSafeFields.CreateMutable(this, MobileStrings.ShareAccessDialogDescriptionText);
            // The next-step command calls Refresh after it changes IsNextStep, so Title switches
            // from the share heading to the disclaimer.
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => IsNextStep ? MobileStrings.Disclaimer : MobileStrings.ShareAccessToYourTradingAccount);
            // Shares the CanShare rule with ShareCommand, so the user cannot reach the disclaimer
            // step with empty input.
            SwitchToNextStepCommand = mobileRelayCommandFactory.Create(() =>
            {
                IsNextStep = true;
                Description = MobileStrings.SharedAccess_IAcknowledgeAndUnderstand_Full;
                _title.Refresh();
            }, CanShare);

            // Created last because its change callback calls ShareCommand and
            // SwitchToNextStepCommand, which must already exist.
            _emailOrId = MobileThreadSafeFields.CreateMutable<string>(this, () =>
            {
                ShareCommand.RaiseCanExecuteChanged();
                SwitchToNextStepCommand.RaiseCanExecuteChanged();
            });
        }

        public IMobileCommand CancelCommand { get; }
        public IMobileCommand ShareCommand { get; }
        public IMobileCommand SwitchToNextStepCommand { get; }
        public string AnalyticScreenId => "ShareAccountDialog";

        public string Title => _title.Value;

        public string Description
        {
            get => _description.Get();
            private set => _description.Set(value);
        }

        public bool IsNextStep
        {
            get => _isNextStep.Get();
            private set => _isNextStep.Set(value);
        }

        public string EmailOrId
        {
            get => _emailOrId.Get();
            set => _emailOrId.Set(value);
        }

        private void OnCancel()
        {
            // Cancel closes the dialog without setting a result and cancels the awaiting task.
            _navigationService.TryDisposeAndClose(this);
            // TrySetCanceled does not throw if the source has already completed.
            _taskCompletionSource.TrySetCanceled();
        }

        private void OnSharing()
        {
            // Surrounding whitespace is dropped, so " user@x " is returned as "user@x".
            var emailOrId = EmailOrId.NotNull().Trim();
            // The dialog is closed before the result is set on the caller's task.
            _navigationService.TryDisposeAndClose(this);
            _taskCompletionSource.SetResult(emailOrId);
        }

        /// <summary>
        /// Null input, or input such as "   " that trims to nothing, disables the commands. Input
        /// such as " a " enables them.
        /// </summary>
        private bool CanShare()
        {
            if (EmailOrId == null)
                return false;
            return EmailOrId.Trim().HasChars();
        }

        /// <summary>
        /// Releases the three bound fields and the three commands that this view model created.
        /// </summary>
        public void Dispose()
        {
            _emailOrId.Dispose();
            _isNextStep.Dispose();
            _description.Dispose();
            CancelCommand.Dispose();
            ShareCommand.Dispose();
            SwitchToNextStepCommand.Dispose();
        }
    }
}
