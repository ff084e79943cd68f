using System;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications
{
    /// <summary>
    /// Responsible for tracking the notification state changes and removal.
    /// </summary>
    public interface INotificationThreadSafeWrapperViewModel : IDisposable
    {
        string Caption { get; }

        string Description { get; }

        PopupNotificationState State { get; }

        /// <summary>
        /// Lets a caller find which wrapper holds a given notification.
        /// </summary>
        bool IsMyNotification(IPopupNotification notification);

        /// <summary>
        /// Closes the notification at once rather than through its normal state flow.
        /// </summary>
        void CloseNotificationImmediately();

        event Action StateChanged;

        void OnShown();
    }
}
