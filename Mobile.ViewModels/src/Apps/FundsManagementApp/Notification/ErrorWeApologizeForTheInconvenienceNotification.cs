/*
 * Error popup with a fixed localized caption and apology text; it takes no result data, so the
 * factory returns it for any failed demo deposit or withdrawal.
 */
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Notification
{
    public sealed class ErrorWeApologizeForTheInconvenienceNotification : SingleStatePopupNotificationBase
    {
        public override string Caption { get; } = MobileStrings.Error;
        public override string Description { get; } = MobileStrings.WeApologizeForTheInconveniencePleaseTryAgainLaterIfTheProblemPersistsPleaseContactSupport;

        public ErrorWeApologizeForTheInconvenienceNotification(IPopupNotificationService popupNotificationService) : base(popupNotificationService, PopupNotificationState.Error)
        {
        }
    }
}
