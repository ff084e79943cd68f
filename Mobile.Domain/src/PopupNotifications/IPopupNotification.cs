/*
 * Popup notification with text, state, priority flag and optional dismiss interval, which can show
 * itself normally or with lowest priority.
 */
using System;

namespace Mobile.Domain.PopupNotifications
{
    public interface IPopupNotification
    {
        string Description { get; }

        string Caption { get; }

        PopupNotificationState State { get; }

        bool LowestPriority { get; }

        TimeSpan? DismissInterval { get; }

        void OnShown();
        
        void Show();

        void ShowWithLowestPriority();
    }
}
