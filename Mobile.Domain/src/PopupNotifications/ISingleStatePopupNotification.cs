/*
 * Marks ISingleStatePopupNotification as an IPopupNotification, adding no members of its own.
 */
using System;

namespace Mobile.Domain.PopupNotifications
{
    public interface ISingleStatePopupNotification : IPopupNotification
    {
    }
}
