/*
 * Exposes only a caption and a description; it does not extend IPopupNotification.
 */
namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications
{
    public interface IGettingRequiredDataPopupNotification
    {
        string Caption { get; }
        string Description { get; }
    }
}
