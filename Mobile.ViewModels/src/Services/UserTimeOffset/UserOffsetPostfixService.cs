/*
 * Formats the user's time offset as a postfix and reports changes to it. It listens to the user
 * time service and, on each offset change, raises a plain event and then notifies the listeners of
 * a separate event object. The postfix is built on every read, so it always reflects the current
 * offset. Dispose detaches from the time service.
 */
using System;
using System.Globalization;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Time;

namespace Mobile.ViewModels.Services.UserTimeOffset
{
    /// <summary>
    /// Appends the user's time offset, as "(UTC+03:00)", to times shown in user time.
    /// </summary>
    public class UserOffsetPostfixService : IUserOffsetPostfixService, IDisposable
    {
        private readonly IUserTimeService _userTimeService;
        private readonly Event<IUserOffsetPostfixChangedEventListener> _postfixChangedEvent =
            new Event<IUserOffsetPostfixChangedEventListener>();

        public UserOffsetPostfixService(IUserTimeService userTimeService)
        {
            _userTimeService = userTimeService;
            _userTimeService.TimeOffsetChanged += OnTimeOffsetChanged;
        }

        public string OffsetPostfix
        {
            get
            {
                var offset = _userTimeService.UserTimeOffset;
                // Zero counts as positive. Duration() makes the value positive for formatting, so
                // -05:30 gives "(UTC-05:30)" and zero gives "(UTC+00:00)".
                var sign = offset < TimeSpan.Zero ? "-" : "+";
                // The hh part shows only the hours component of the TimeSpan; whole days are not
                // shown.
                return $"(UTC{sign}{offset.Duration():hh\\:mm})";
            }
        }

        public IEvent<IUserOffsetPostfixChangedEventListener> PostfixChangedEvent => _postfixChangedEvent;

        public event Action PostfixChanged;

        public string AddOffsetPostfix(string text)
        {
            return $"{text} {OffsetPostfix}";
        }

        public string AddOffsetPostfix(DateTime dateTime, string format)
        {
            return AddOffsetPostfix(dateTime.ToString(format, CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Uses the current culture's default date and time format.
        /// </summary>
        public string AddOffsetPostfix(DateTime dateTime)
        {
            return AddOffsetPostfix(dateTime.ToString(CultureInfo.CurrentCulture));
        }

        private void OnTimeOffsetChanged()
        {
            PostfixChanged.Raise();
            _postfixChangedEvent.ForEachListener(listener => listener.OnUserOffsetPostfixChanged());
        }

        public void Dispose()
        {
            _userTimeService.TimeOffsetChanged -= OnTimeOffsetChanged;
        }
    }
}
