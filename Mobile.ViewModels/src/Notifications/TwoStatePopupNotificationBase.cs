/*
 * Popup base whose state is set at construction and moved once to a final state, announced through
 * StateChanged before the popup is brought into view and closed.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications
{
    public abstract class TwoStatePopupNotificationBase : PopupNotificationBase, ITwoStatePopupNotification
    {
        protected TwoStatePopupNotificationBase(IPopupNotificationService popupNotificationService,
            PopupNotificationState initialState) : base(popupNotificationService)
        {
            State = initialState;
        }

        public event Action<ITwoStatePopupNotification> StateChanged;

        protected void ChangeStateAndFadeOut(PopupNotificationState newState)
        {
            // State is set before StateChanged is raised so handlers read the new value; bringing
            // into view and InvokeClosed(false) then follow in that order.
            State = newState;
            StateChanged.Raise(this);
            InvokeBringIntoView();
            InvokeClosed(false);
        }
    }
}
