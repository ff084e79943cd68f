/*
 * Produces display text for a UTC time. It builds its own user-offset time source through the
 * factory, formats the shifted time and appends the postfix from the postfix service. It
 * invalidates when the time source invalidates or the postfix changes. Dispose detaches both
 * subscriptions and disposes the time source it created.
 */
using System;
using Core.Tools.Threading;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Services.UserTimeOffset;

namespace Mobile.ViewModels.ValueSources
{
    public class UserTimeFormattedValueSource : ValueSourcePerDependency<string>, IUserOffsetPostfixChangedEventListener
    {
        private readonly IUserOffsetPostfixService _userOffsetPostfixService;
        private readonly IValueSourcePerDependency<DateTime?> _userTimeValueSource;

        public UserTimeFormattedValueSource(DateTime utcDateTime, IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory,
                                            IUserOffsetPostfixService userOffsetPostfixService)
            : base(ThreadKind.MainThread)
        {
            _userOffsetPostfixService = userOffsetPostfixService;
            // This instance creates the inner source and owns it, which is why Dispose disposes
            // it.
            _userTimeValueSource = userOffsetTimeValueSourceFactory.CreateValueSource(utcDateTime);

            _userOffsetPostfixService.PostfixChangedEvent.AddListener(this, true);
            _userTimeValueSource.Invalidated += OnUserTimeValueSourceInvalidated;
        }

        public void OnUserOffsetPostfixChanged()
        {
            Invalidate();
        }

        private void OnUserTimeValueSourceInvalidated()
        {
            Invalidate();
        }

        protected override string CalculateValue()
        {
            var dateTime = _userTimeValueSource.Value;

            // A null time yields an empty string, not null.
            if (dateTime == null)
                return string.Empty;

            // The pattern is day, month, year, then 24-hour time. In a custom format, "/" and ":"
            // become the current culture's date and time separators, so the output can differ
            // between cultures.
            var formattedTimeString = dateTime.Value.ToString("dd/MM/yyyy HH:mm:ss");
            return _userOffsetPostfixService.AddOffsetPostfix(formattedTimeString);
        }

        public override void Dispose()
        {
            _userOffsetPostfixService.PostfixChangedEvent.RemoveListener(this);
            _userTimeValueSource.Invalidated -= OnUserTimeValueSourceInvalidated;
            _userTimeValueSource.Dispose();
            base.Dispose();
        }
    }
}
