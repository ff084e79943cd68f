/*
 * Stores both the user-time expiry shown to the user and its UTC instant. The setter updates both,
 * and the time-offset handler recomputes only the user-time copy from the UTC one.
 * UtcExpiryDateTime hands out the UTC value only while the expiry is enabled. The constructor
 * subscribes to the user time service, so Dispose must be called to detach it.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Time;

namespace Mobile.Domain.Context
{
    /// <summary>
    /// Holds the expiry in user time. When the user's time offset changes, the expiry keeps its
    /// UTC instant and is re-expressed in the new user time.
    /// </summary>
    public sealed class OrderExpiryContext : IOrderExpiryContext
    {
        private readonly IUserTimeService _userTimeService;
        private bool _isEnabled;
        private DateTime _expiryDateTime;
        private DateTime _utcExpiryDateTime;

        public OrderExpiryContext(IUserTimeService userTimeService)
        {
            _userTimeService = userTimeService;
            _userTimeService.TimeOffsetChanged += OnTimeOffsetChanged;
        }

        public event Action IsEnabledChanged;

        public event Action ExpiryDateTimeChanged;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (_isEnabled == value)
                {
                    return;
                }

                _isEnabled = value;
                IsEnabledChanged.Raise();
            }
        }

        public DateTime ExpiryDateTime
        {
            get => _expiryDateTime;
            set
            {
                // Converted before the equality check, so the UTC instant always follows the
                // offset in effect when the value was last assigned, even if the value itself is
                // unchanged.
                _utcExpiryDateTime = _userTimeService.UserTimeToUtc(value);
                if (_expiryDateTime == value)
                {
                    return;
                }

                _expiryDateTime = value;
                ExpiryDateTimeChanged.Raise();
            }
        }

        /// <summary>
        /// While disabled this is null, whatever date is stored. Once enabled, it returns the last
        /// stored UTC value, which is default(DateTime) if no expiry was ever set.
        /// </summary>
        public DateTime? UtcExpiryDateTime => _isEnabled ? _utcExpiryDateTime : (DateTime?)null;

        private void OnTimeOffsetChanged()
        {
            // Rebuilds the user time from the kept UTC instant. For example, 08:00 UTC shown as
            // 10:00 at +2 h becomes 11:00 once the offset moves to +3 h, and ExpiryDateTimeChanged
            // is raised once.
            var userTime = _userTimeService.UtcToUserTime(_utcExpiryDateTime);
            if (_expiryDateTime == userTime)
            {
                return;
            }

            _expiryDateTime = userTime;
            ExpiryDateTimeChanged.Raise();
        }

        public void Dispose()
        {
            _userTimeService.TimeOffsetChanged -= OnTimeOffsetChanged;
        }
    }
}
