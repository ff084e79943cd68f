/*
 * Success popup for a demo withdrawal that mirrors the deposit one: the description inserts the
 * account's localized environment type, and a null type leaves the placeholder empty.
 */
using Mobile.Domain.Account;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Notification
{
    public sealed class WithdrawalSuccessDemoResultNotification : SingleStatePopupNotificationBase
    {
        public override string Caption { get; } = MobileStrings.WithdrawalSuccessful;

        public WithdrawalSuccessDemoResultNotification(IPopupNotificationService popupNotificationService, EnvironmentType? environmentType) : base(popupNotificationService, PopupNotificationState.Success)
        {
            Description = string.Format(MobileStrings.TheRequestedAmountHasBeenWithdrawnFromYour_0_Account, environmentType?.ToLocalizedString());
        }

        public override string Description { get; }
    }
}
