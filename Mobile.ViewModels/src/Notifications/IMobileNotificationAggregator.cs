/*
 * Publishes popup notification events for added, brought into view, and removed, each carrying the
 * notification.
 */
using System;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications
{
    public interface IMobileNotificationAggregator
    {
        event Action<IPopupNotification> Added;

        event Action<IPopupNotification> BroughtIntoView;

        event Action<IPopupNotification> Removed;
    }
}
