/*
 * Turns history filter settings into an inclusive range in user time and tests UTC moments against
 * that range. Today is worked out from the user time service on every call, so ranges are never
 * cached. Offset changes and date changes are both relayed through RecalculationRequired.
 * Readiness comes from the user time service through the base wrapper, and Dispose unhooks both
 * subscriptions before the base dispose.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Time;

namespace Mobile.Domain.Trade.History
{
    /// <summary>
    /// Today is the user's current day, ForTheLastMonth the month up to the end of today, Custom the days from
    /// FromDateUtc to ToDateUtc (both whole days, in user time).
    /// </summary>
    public class HistoryFilterDateRangeService : ReadyStatusWrapper, IHistoryFilterDateRangeService
    {
        private readonly IUserTimeService _userTimeService;
        private readonly IActiveStateClockService _clockService;

        public HistoryFilterDateRangeService(IUserTimeService userTimeService, IActiveStateClockService clockService) : base(userTimeService)
        {
            _userTimeService = userTimeService;
            _clockService = clockService;
            _userTimeService.TimeOffsetChanged += OnRecalculationRequired;
            _clockService.DateChanged += OnRecalculationRequired;
        }

        public event Action RecalculationRequired;

        public (DateTime From, DateTime To) CalculateRangeInUserTime(IHistoryFilterSymbolSettings settings)
        {
            // Falls back to converting the device UTC clock when UserNow is null, so a range can
            // be built before server time is known.
            var today = (_userTimeService.UserNow ?? _userTimeService.UtcToUserTime(DateTime.UtcNow)).Date;
            switch (settings.Period)
            {
                case HistoryFilterPeriod.Today:
                    return (today, EndOfDay(today));
                case HistoryFilterPeriod.ForTheLastMonth:
                    // AddMonths keeps the day of month, clamped to the last day of a shorter
                    // month.
                    return (today.AddMonths(-1), EndOfDay(today));
                default:
                    // Only the custom period reads the stored dates. Each date is moved into user
                    // time before taking its day, so the user's offset decides which day a UTC
                    // date falls on.
                    var from = _userTimeService.UtcToUserTime(settings.FromDateUtc).Date;
                    var to = _userTimeService.UtcToUserTime(settings.ToDateUtc).Date;
                    return (from, EndOfDay(to));
            }
        }

        public bool IsWithinRange(IHistoryFilterSymbolSettings settings, DateTime utcTime)
        {
            var (from, to) = CalculateRangeInUserTime(settings);
            // Compared in user time, the same frame the range was built in; both ends are
            // inclusive.
            var userTime = _userTimeService.UtcToUserTime(utcTime);
            return userTime >= from && userTime <= to;
        }

        /// <summary>
        /// The last tick of the day, 23:59:59.9999999, so a moment anywhere in the final day still
        /// counts as inside.
        /// </summary>
        private static DateTime EndOfDay(DateTime day) => day.AddDays(1).AddTicks(-1);

        private void OnRecalculationRequired()
        {
            RecalculationRequired.Raise();
        }

        public override void Dispose()
        {
            _userTimeService.TimeOffsetChanged -= OnRecalculationRequired;
            _clockService.DateChanged -= OnRecalculationRequired;
            base.Dispose();
        }
    }
}
