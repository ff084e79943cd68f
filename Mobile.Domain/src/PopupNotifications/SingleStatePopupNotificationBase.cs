using System;

namespace Mobile.Domain.PopupNotifications
{
    /// <summary>
    /// A notification whose state is fixed when it is created.
    /// </summary>
    public abstract class SingleStatePopupNotificationBase : PopupNotificationBase, ISingleStatePopupNotification
    {
        protected SingleStatePopupNotificationBase(IPopupNotificationService popupNotificationService,
            PopupNotificationState state) : base(popupNotificationService)
        {
            State = state;
        }
    }
}
