/*
 * Formats a UTC moment as text in the user's time offset. The work of converting to user time is
 * given to an inner value source created from the factory. This object owns that inner source: it
 * listens for its Invalidated event to pass the change on, and disposes it in Dispose.
 */
using System;
using Core.Tools.Threading;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources
{
    public class UserDateTimeFormattedValueSource : ValueSourcePerDependency<string>
    {
        private readonly IValueSourcePerDependency<DateTime?> _userTimeValueSource;

        public UserDateTimeFormattedValueSource(DateTime utcDateTime, IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory) : base(ThreadKind.MainThread)
        {
            // The inner source is created here and released only in this class's Dispose, so it
            // lives exactly as long as this object.
            _userTimeValueSource = userOffsetTimeValueSourceFactory.CreateValueSource(utcDateTime);
            _userTimeValueSource.Invalidated += OnUserTimeValueSourceInvalidated;
        }

        private void OnUserTimeValueSourceInvalidated()
        {
            Invalidate();
        }

        protected override string CalculateValue()
        {
            var userDateTime = _userTimeValueSource.Value;

            if (userDateTime == null)
            {
                // If there is no user-time value, the text is empty rather than throwing.
                return string.Empty;
            }

            // In .NET custom formats, "/" and ":" are replaced by the current culture's date and
            // time separators. The hours use the 24-hour clock.
            return userDateTime.Value.ToString("dd/MM/yyyy HH:mm:ss");
        }

        public override void Dispose()
        {
            // Detaches first, then disposes the inner source that this object owns.
            _userTimeValueSource.Invalidated -= OnUserTimeValueSourceInvalidated;

            _userTimeValueSource.Dispose();

            base.Dispose();
        }
    }
}
