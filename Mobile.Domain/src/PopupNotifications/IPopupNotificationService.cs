/*
 * Shows popup notifications, closes them after a delay or at once, and brings a given one into
 * view.
 */
namespace Mobile.Domain.PopupNotifications
{
    public interface IPopupNotificationService
    {
        void ShowNotification(IPopupNotification notification);

        void CloseNotificationWithDelay(IPopupNotification notification);

        void CloseNotificationImmediately(IPopupNotification notification);
        
        void BringNotificationIntoViewNotification(IPopupNotification notification);
    }
}
