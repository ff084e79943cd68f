/*
 * A single-state popup whose caption and description are fixed at construction. It requests no
 * timed dismissal, and Close reports the closing through InvokeClosed with true.
 */
using System;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications
{
    /// <summary>
    /// Stays on screen until its owner calls Close.
    /// </summary>
    public class HangingPopupNotification : SingleStatePopupNotificationBase, IHangingPopupNotification
    {
        public HangingPopupNotification(IPopupNotificationService popupNotificationService,
            PopupNotificationState popupNotificationState, string caption, string description)
            : base(popupNotificationService, popupNotificationState)
        {
            Caption = caption;
            Description = description;
        }

        public override string Caption { get; }

        public override string Description { get; }

        /// <summary>
        /// Null, so no timed dismissal is asked for and only Close ends the popup.
        /// </summary>
        public override TimeSpan? DismissInterval => null;

        public void Close()
        {
            InvokeClosed(true);
        }
    }
}
