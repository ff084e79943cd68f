/*
 * Builds popup notifications for demo withdrawal and demo deposit outcomes, chosen by the success
 * flag.
 */
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Notification
{
    public interface IFundsManagementNotificationFactory
    {
        IPopupNotification CreateDemoWithdrawalNotification(bool isSuccess);
        IPopupNotification CreateDemoDepositNotification(bool isSuccess);
    }
}
