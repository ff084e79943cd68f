/*
 * Builds HangingPopupNotification instances fixed to the Success, Error or Information state. Each
 * instance wraps the given caption and description and uses the notification service supplied when
 * the factory was created.
 */
using Core.Container.Attributes;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications
{
    [Export(typeof(IHangingPopupNotificationFactory))]
    public class HangingPopupNotificationFactory : IHangingPopupNotificationFactory
    {
        private readonly IPopupNotificationService _notificationService;

        public HangingPopupNotificationFactory(IPopupNotificationService notificationService)
        {
            _notificationService = notificationService;
        }

        /// <summary>
        /// The three methods differ only in the state they pass. Caption and description are
        /// forwarded exactly as given, with no formatting.
        /// </summary>
        public IHangingPopupNotification CreateSuccess(string caption, string description)
        {
            return new HangingPopupNotification(_notificationService, PopupNotificationState.Success, caption, description);
        }

        public IHangingPopupNotification CreateError(string caption, string description)
        {
            return new HangingPopupNotification(_notificationService, PopupNotificationState.Error, caption, description);
        }

        public IHangingPopupNotification CreateInformation(string caption, string description)
        {
            return new HangingPopupNotification(_notificationService, PopupNotificationState.Information, caption, description);
        }
    }
}
