using System;
using Core.Container.Attributes;
using Mobile.Domain.Time;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation
{
    /// <summary>
    /// An enabled expiry must lie in the future of the user's clock (server time shifted by the
    /// user's offset); a disabled expiry is always valid. Ready once server time is known.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IPendingOrderExpiryValidator))]
    public class PendingOrderExpiryValidator : IPendingOrderExpiryValidator
    {
        private readonly ITimeService _timeService;
        private readonly IUserTimeService _userTimeService;

        public PendingOrderExpiryValidator(ITimeService timeService, IUserTimeService userTimeService)
        {
            _timeService = timeService;
            _userTimeService = userTimeService;
        }

        public bool IsReady => _timeService.IsReady;

        public event Action IsReadyChanged
        {
            add => _timeService.IsReadyChanged += value;
            remove => _timeService.IsReadyChanged -= value;
        }

        public string? ValidateDate(bool isEnabled, DateTime date)
        {
            if (!isEnabled)
            {
                return null;
            }

            var userNow = _userTimeService.UserNow;

            // A day before today can never be valid, whatever the time.
            return userNow == null || date.Date < userNow.Value.Date
                ? MobileStrings.OrderWindow_PleaseEnterAValidDate
                : null;
        }

        public string? ValidateTime(bool isEnabled, DateTime date, TimeSpan time)
        {
            if (!isEnabled)
            {
                return null;
            }

            var userNow = _userTimeService.UserNow;

            return userNow == null || date.Date + time <= userNow.Value
                ? MobileStrings.OrderWindow_PleaseEnterAValidDate
                : null;
        }
    }
}
