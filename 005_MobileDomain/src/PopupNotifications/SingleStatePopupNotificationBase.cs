using System;

namespace Mobile.Domain.PopupNotifications
{
    public class SingleStatePopupNotificationBase
    {
    }
}
