/*
 * Success popup for a demo deposit; its description inserts the account's localized environment
 * type into the format string, and a null type formats as empty text.
 */
using Mobile.Domain.Account;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Notification
{
    public sealed class DepositSuccessDemoResultNotification : SingleStatePopupNotificationBase
    {
        public override string Caption { get; } = MobileStrings.DepositSuccessful;

        public DepositSuccessDemoResultNotification(IPopupNotificationService popupNotificationService, EnvironmentType? environmentType) : base(popupNotificationService, PopupNotificationState.Success)
        {
            Description = string.Format(MobileStrings.TheRequestedAmountHasBeenDepositedToYour_0_Account, environmentType?.ToLocalizedString());
        }

        public override string Description { get; }
    }
}
