/*
 * Creates single-state popup notifications of success, error or information kind from a caption
 * and description.
 */
using System;

namespace Mobile.Domain.PopupNotifications
{
    /// <summary>
    /// Factory for creating Popup notifications
    /// </summary>
    public interface ISingleStatePopupNotificationFactory
    {
        ISingleStatePopupNotification CreateSuccess(string caption, string description);

        ISingleStatePopupNotification CreateError(string caption, string description);

        ISingleStatePopupNotification CreateInformation(string caption, string description);

        /// <summary>
        /// The dismissal interval is optional and defaults to null when the caller omits it.
        /// </summary>
        ISingleStatePopupNotification CreateInformationWithInterval(string caption, string description,
            TimeSpan? dismissalInterval = null);

        /// <summary>
        /// Information variant that stays visible until the user dismisses it manually.
        /// </summary>
        ISingleStatePopupNotification CreateInformationWhichStaysUntilDismissedManually(string caption,
            string description);
    }
}
