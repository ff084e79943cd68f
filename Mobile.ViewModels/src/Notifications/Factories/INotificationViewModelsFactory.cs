/*
 * Creates the notification view model for a given popup notification.
 */
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications.Factories
{
    public interface INotificationViewModelsFactory
    {
        INotificationViewModel Create(IPopupNotification notification);
    }
}
