/*
 * Creates one GettingRequiredDataPopupNotification per promise and hands each one the popup
 * notification service injected into the factory.
 */
using Core.Container.Attributes;
using Mobile.Domain.Promises;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications
{
    [Export(typeof(IGettingRequiredDataPopupNotificationFactory))]
    public class GettingRequiredDataPopupNotificationFactory : IGettingRequiredDataPopupNotificationFactory
    {
        private readonly IPopupNotificationService _popupNotificationService;

        public GettingRequiredDataPopupNotificationFactory(IPopupNotificationService popupNotificationService)
        {
            _popupNotificationService = popupNotificationService;
        }

        /// <summary>
        /// Every call builds a new notification, and all of them share the single service held in
        /// the field.
        /// </summary>
        public IGettingRequiredDataPopupNotification Create(IPromise<PromiseResult> promise)
        {
            return new GettingRequiredDataPopupNotification(_popupNotificationService, promise);
        }
    }
}
