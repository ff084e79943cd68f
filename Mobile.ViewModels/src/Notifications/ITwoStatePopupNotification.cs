/*
 * A popup notification that raises an event, passing itself, when its state changes.
 */
using System;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications
{
    public interface ITwoStatePopupNotification : IPopupNotification
    {
        event Action<ITwoStatePopupNotification> StateChanged;
    }
}
