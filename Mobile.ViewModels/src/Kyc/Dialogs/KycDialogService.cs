/*
 * Shows the dialogs that report the outcome of a profile check. Validation and submission each get
 * a localized message box with an OK button. Rejection goes to the dedicated rejected-profile
 * dialog service. Every call passes PublicCancellationToken.None, so nothing here cancels a dialog
 * once it is shown.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using JetBrains.Annotations;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.ProjectRejectedDialog;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Kyc.Dialogs
{
    [Export(InstanceKind.Instance, typeof(IKycDialogService))]
    public class KycDialogService : IKycDialogService
    {
        [NotNull] private readonly IDialogService _dialogService;
        [NotNull] private readonly IProfileRejectedDialogService _profileRejectedDialogService;

        public KycDialogService([NotNull] IDialogService dialogService, [NotNull] IProfileRejectedDialogService profileRejectedDialogService)
        {
            _dialogService = dialogService;
            _profileRejectedDialogService = profileRejectedDialogService;
        }

        /// <summary>
        /// The title and description come from the activation strings, and the only button text is
        /// the localized OK.
        /// </summary>
        public Task ShowProfileValidatedDialogAsync()
        {
            return _dialogService.ShowMessageBoxAsync(
                MobileStrings.FluidOnboardingRibbon_AccountActivated,
                MobileStrings.FluidOnboardingRibbon_ActivateDescription,
                MobileStrings.OK,
                PublicCancellationToken.None);
        }

        public Task ShowProfileRejectedDialogAsync()
        {
            return _profileRejectedDialogService.ShowWeAreNotAllowedToActivateYourAccountDialog(PublicCancellationToken.None);
        }

        /// <summary>
        /// Uses the same message-box call as validation, but with the form-submitted title and
        /// description strings.
        /// </summary>
        public Task ShowProfileSubmittedDialogAsync()
        {
            return _dialogService.ShowMessageBoxAsync(
                MobileStrings.FluidOnboardingRibbon_FormSubmitted,
                MobileStrings.FluidOnboardingRibbon_SubmitDescription,
                MobileStrings.OK,
                PublicCancellationToken.None);
        }
    }
}
