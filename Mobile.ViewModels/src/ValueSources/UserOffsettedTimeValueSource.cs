/*
 * Shifts a fixed UTC time by the user's current time offset and invalidates whenever the offset
 * service signals a change. It is built for ThreadKind.MainThread and removes its listener on
 * Dispose.
 */
using System;
using Core.Tools.Threading;
using Mobile.Domain.User;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources
{
    public class UserOffsettedTimeValueSource : ValueSourcePerDependency<DateTime?>, IUserTimeOffsetChangedEventListener
    {
        private readonly IUserTimeOffsetService _userTimeOffsetService;
        private readonly DateTime? _utcDateTime;

        public UserOffsettedTimeValueSource(DateTime? utcDateTime, IUserTimeOffsetService userTimeOffsetService)
            : base(ThreadKind.MainThread)
        {
            _utcDateTime = utcDateTime;
            _userTimeOffsetService = userTimeOffsetService;

            _userTimeOffsetService.UserTimeOffsetChangedEvent.AddListener(this, true);
        }

        public void OnUserTimeOffsetChanged()
        {
            Invalidate();
        }

        protected override DateTime? CalculateValue()
        {
            var utcDateTime = _utcDateTime;
            // A null input stays null. Otherwise the current offset is added, so 12:00 UTC with an
            // offset of three hours yields 15:00.
            return utcDateTime == null ? default(DateTime?) : utcDateTime.Value + _userTimeOffsetService.UserTimeOffset;
        }

        public override void Dispose()
        {
            _userTimeOffsetService.UserTimeOffsetChangedEvent.RemoveListener(this);
            base.Dispose();
        }
    }
}
