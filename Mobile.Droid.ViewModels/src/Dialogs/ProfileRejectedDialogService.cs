/*
 * Shows the modal dialog telling the user that their account cannot be activated, with the contact
 * email from the GUI settings placed into the message. The settings section is awaited first, and
 * its email is read only after that.
 */
using System.Threading.Tasks;
using Core.GuiSettings.Model;
using Core.Tools.Cancellation;
using Mobile.Domain.Extensions;
using Mobile.Domain.GuiSettings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.ProjectRejectedDialog;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public class ProfileRejectedDialogService : IProfileRejectedDialogService
    {
        private readonly IGuiSettings<ContactInformation> _contactInformationSettingsSection;
        private readonly IDialogService _dialogService;

        public ProfileRejectedDialogService(IDialogService dialogService, IGuiSettings<ContactInformation> contactInformationSettingsSection)
        {
            _dialogService = dialogService;
            _contactInformationSettingsSection = contactInformationSettingsSection;
        }
                    
        public async Task ShowWeAreNotAllowedToActivateYourAccountDialog(IPublicCancellationToken publicCancellationToken)
        {
            // The section is read only after this await completes, so the email comes from the
            // settings once they are ready.
            await _contactInformationSettingsSection.ReadyAsync(publicCancellationToken);
            var email = _contactInformationSettingsSection.Section.ContactEmail;
                        
            // The message template takes the email as argument 0. OK is the only labelled button,
            // and an empty string is passed for the second button text.
            await _dialogService.ShowModalConfirmationAsync(MobileStrings.FluidOnboardingRibbon_AccountRejected,
                string.Format(MobileStrings.WeAreNotAllowedToActivateYourAccountDueToStrictRegulationGuidelinesIfYouBelieveThereWasAMistakePleaseContactUsAt_0, email),
                MobileStrings.OK, string.Empty, publicCancellationToken);
        }
    }
}
