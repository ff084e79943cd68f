using System;

namespace Mobile.Domain.PopupNotifications
{
    /// <summary>
    /// Shows, brings into view and closes itself through the notification service; subclasses
    /// supply the texts and may change the state.
    /// </summary>
    public abstract class PopupNotificationBase : IPopupNotification
    {
        private readonly IPopupNotificationService _popupNotificationService;

        protected PopupNotificationBase(IPopupNotificationService popupNotificationService)
        {
            _popupNotificationService = popupNotificationService;
        }

        public abstract string Caption { get; }

        public abstract string Description { get; }

        /// <summary>Null leaves the display time to the notification service.</summary>
        public virtual TimeSpan? DismissInterval => null;

        public PopupNotificationState State { get; protected set; }

        public bool LowestPriority { get; private set; }

        /// <summary>Called by the notification service once the notification is on screen.</summary>
        public virtual void OnShown()
        {
        }

        public void Show()
        {
            _popupNotificationService.ShowNotification(this);
        }

        /// <summary>Shows the notification as one that newer notifications may push away.</summary>
        public void ShowWithLowestPriority()
        {
            LowestPriority = true;
            Show();
        }

        protected void InvokeBringIntoView()
        {
            _popupNotificationService.BringNotificationIntoViewNotification(this);
        }

        protected void InvokeClosed(bool immediately)
        {
            if (immediately)
            {
                _popupNotificationService.CloseNotificationImmediately(this);
            }
            else
            {
                _popupNotificationService.CloseNotificationWithDelay(this);
            }
        }
    }
}
