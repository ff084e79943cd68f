/*
 * Shows an information popup telling the user at what time the daily account status email is sent.
 * The time is 09:00 UTC on the current UTC date, converted into the user's time through the offset
 * service and formatted as hours and minutes.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Time;
using Mobile.Domain.User;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Settings.Alerts
{
    [Export(InstanceKind.Singleton, typeof(IDailyAccountStatusAlertNotificationService))]
    public class DailyAccountStatusAlertNotificationService : IDailyAccountStatusAlertNotificationService
    {
        /// <summary>
        /// Time of day, in UTC, that Show adds to the current UTC date.
        /// </summary>
        public static readonly TimeSpan DailyNotificationTime = new TimeSpan(9, 0, 0);
        private readonly ILocalTimeService _localTimeService;
        private readonly IPopupNotificationService _popupNotificationService;
        private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;
        private readonly IUserTimeOffsetService _userTimeOffsetService;

        public DailyAccountStatusAlertNotificationService(IPopupNotificationService popupNotificationService,
            ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory,
            IUserTimeOffsetService userTimeOffsetService,
            ILocalTimeService localTimeService)
        {
            _popupNotificationService = popupNotificationService;
            _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;
            _userTimeOffsetService = userTimeOffsetService;
            _localTimeService = localTimeService;
        }

        public void Show()
        {
            // Only the date part is kept, so the time of day comes entirely from
            // DailyNotificationTime. For example, if UtcToUserTime applies a +02:00 offset, 09:00
            // UTC becomes 11:00 in the text.
            var localUtcNow = _localTimeService.LocalUtcNow.Date;
            var notificationTime = _userTimeOffsetService.UtcToUserTime(localUtcNow + DailyNotificationTime);
            var notification = _singleStatePopupNotificationFactory.CreateInformation(MobileStrings.DailyEquityTitle,
                string.Format(MobileStrings.DailyEquityText, notificationTime.ToString("HH:mm")));
            _popupNotificationService.ShowNotification(notification);
        }
    }
}
