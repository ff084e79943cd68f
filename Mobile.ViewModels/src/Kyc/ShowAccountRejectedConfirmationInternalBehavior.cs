/*
 * Decides which notice, if any, to show about the KYC profile's status once trading account info
 * and KYC settings are ready. A rejected profile gets only the not-allowed-to-activate dialog. A
 * submitted profile gets an under-review confirmation when the per-country settings disable
 * deposits for submitted status, except on demo accounts, which get nothing. Any other status
 * shows nothing.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.Extensions;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.ProjectRejectedDialog;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Kyc
{
    public static class ShowAccountRejectedConfirmationInternalBehavior
    {
        public static async Task ShowNotificationIfNeeded(IKycProfileRepository kycProfileRepository,
            IProfileRejectedDialogService profileRejectedDialogService, IKycSettingsProvider kycSettingsProvider,
            ITradingAccountInfoRepository tradingAccountInfoRepository, IDialogService dialogService,
            IPublicCancellationToken publicCancellationToken)
        {
            // Both providers must be ready before their settings and account type are read below.
            // The profile repository is read without waiting on it here.
            await tradingAccountInfoRepository.ReadyAsync(publicCancellationToken);
            await kycSettingsProvider.ReadyAsync(publicCancellationToken);

            if (kycProfileRepository.KycProfile.Status == Status.Rejected)
            {
                await profileRejectedDialogService.ShowWeAreNotAllowedToActivateYourAccountDialog(
                    publicCancellationToken);

                return;
            }

            if (!kycSettingsProvider.Settings.KycPerCountrySettingsSection.IsDepositWhenStatusSubmittedEnabled
                && kycProfileRepository.KycProfile.Status == Status.Submitted)
            {
                if (tradingAccountInfoRepository.TradingAccountInfo.Type == EnvironmentType.Demo)
                {
                    return;
                }

                await dialogService.ShowModalConfirmationAsync(MobileStrings.UnderReview,
                    MobileStrings
                        .YourAccountVerificationRequestIsBeingProcessed_WeWillNotifyYouOfItsStatusViaEmailAsSoonAsPossible,
                    MobileStrings.OK, string.Empty, publicCancellationToken);
            }
        }
    }
}
