/*
 * A popup notification that also exposes its own caption and description.
 */
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications.Trading
{
    public interface IPendingOrderFilledNotification : IPopupNotification
    {
        string Description { get; }
        string Caption { get; }
    }
}
