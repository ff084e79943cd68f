/*
 * Answers session questions for a symbol by laying its weekly intervals onto real weeks in the
 * symbol's schedule time zone and comparing them with the current time. GetSessions turns each
 * interval into a UTC Session for every week covered, and the public queries filter those
 * sessions. Holidays are checked against either the current time or a session's start. Nothing is
 * cached: every call reads the clock and rebuilds the sessions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Time;

namespace Mobile.Domain.Symbols.TradingSessions
{
    /// <summary>
    /// Works on the weekly intervals of a symbol (seconds from Sunday 00:00 in its schedule time zone) and the
    /// server time; a holiday closes the market while it takes place. Sessions are looked up over the current
    /// and the next two weeks.
    /// </summary>
    public class TradingSessionsCalculator : ReadyStatusWrapper, ITradingSessionsCalculator
    {
        private const int WeeksToLookAhead = 3;
        private readonly ITimeService _timeService;

        public TradingSessionsCalculator(ITimeService timeService) : base(timeService)
        {
            _timeService = timeService;
        }

        public bool IsMarketOpenNow(ISymbol symbol)
        {
            return GetCurrentSession(symbol) != null;
        }

        public DateTimeWithTimeZone GetStartTimeOfNextSession(ISymbol symbol)
        {
            var next = GetNextSession(symbol);
            return DateTimeWithTimeZone.CreateFromUtc(next?.StartUtc ?? DateTime.MaxValue, GetTimeZone(symbol));
        }

        public TimeSpan GetTimeTillNextSession(ISymbol symbol)
        {
            var next = GetNextSession(symbol);
            return next == null ? TimeSpan.MaxValue : next.Value.StartUtc - UtcNow;
        }

        public TimeSpan GetTimeTillCurrentSessionClosing(ISymbol symbol)
        {
            var current = GetCurrentSession(symbol);
            // Example: a session ending 17:00 UTC gives 30 minutes at 16:30 UTC. With no session
            // open, the answer is zero.
            return current == null ? TimeSpan.Zero : current.Value.EndUtc - UtcNow;
        }

        public bool IsCurrentTradingIntervalForNow(ISymbol symbol, ISymbolTradingInterval tradingInterval)
        {
            // Interface values compare by reference here, so only the exact interval instance the
            // symbol supplies matches, not an equal copy.
            return GetCurrentSession(symbol)?.Interval == tradingInterval;
        }

        public bool IsNextOpenTradingIntervalForNow(ISymbol symbol, ISymbolTradingInterval tradingInterval)
        {
            return GetNextSession(symbol)?.Interval == tradingInterval;
        }

        public TradingIntervalDateTimes GetSymbolTradingIntervalDateTimes(ISymbol symbol, ISymbolTradingInterval tradingInterval)
        {
            var timeZone = GetTimeZone(symbol);
            // Always uses this week's copy of the interval, even when that copy is already over or
            // still to come.
            var session = CreateSession(GetWeekStartUtc(timeZone), tradingInterval, timeZone);
            return new TradingIntervalDateTimes(DateTimeWithTimeZone.CreateFromUtc(session.StartUtc, timeZone),
                DateTimeWithTimeZone.CreateFromUtc(session.EndUtc, timeZone));
        }

        /// <summary>
        /// Holidays not yet over that start within the given number of days, earliest first.
        /// </summary>
        public IEnumerable<ISymbolHoliday> GetHolidaysForTheNextDays(ISymbol symbol, int days)
        {
            var now = UtcNow;
            // A days value of 0 makes end equal to now, so only holidays in progress are returned.
            var end = now.AddDays(days);
            return (symbol.Holidays ?? Array.Empty<ISymbolHoliday>())
                .Where(holiday => holiday.EndTime > now && holiday.StartTime < end)
                .OrderBy(holiday => holiday.StartTime);
        }

        /// <summary>
        /// Uses the server time when it is known, and the device clock otherwise.
        /// </summary>
        private DateTime UtcNow => _timeService.ServerUtcNow ?? DateTime.UtcNow;

        private Session? GetCurrentSession(ISymbol symbol)
        {
            var now = UtcNow;
            // A holiday at this moment closes the market whatever the intervals say.
            if (IsHoliday(symbol, now))
                return null;
            // The start is inclusive and the end exclusive. The cast to Session? makes "no match"
            // come back as null rather than a zeroed struct.
            return GetSessions(symbol).Where(s => s.StartUtc <= now && now < s.EndUtc).Cast<Session?>().FirstOrDefault();
        }

        private Session? GetNextSession(ISymbol symbol)
        {
            var now = UtcNow;
            // Only a session's start is checked against holidays, and the earliest start after now
            // wins.
            return GetSessions(symbol)
                .Where(s => s.StartUtc > now && !IsHoliday(symbol, s.StartUtc))
                .OrderBy(s => s.StartUtc)
                .Cast<Session?>()
                .FirstOrDefault();
        }

        private IEnumerable<Session> GetSessions(ISymbol symbol)
        {
            var timeZone = GetTimeZone(symbol);
            var weekStartUtc = GetWeekStartUtc(timeZone);
            var intervals = symbol.TradingIntervals ?? Enumerable.Empty<ISymbolTradingInterval>();
            // Week -1 keeps a session from last week that runs past this week's start, so it can
            // still be current. Weeks 0 to 2 cover this week and the next two.
            for (var week = -1; week < WeeksToLookAhead; week++)
            {
                foreach (var interval in intervals)
                    yield return CreateSession(weekStartUtc.AddDays(7 * week), interval, timeZone);
            }
        }

        private static Session CreateSession(DateTime weekStartUtc, ISymbolTradingInterval interval, TimeZoneInfo timeZone)
        {
            var weekStartLocal = TimeZoneInfo.ConvertTimeFromUtc(weekStartUtc, timeZone);
            // Seconds are added to the local wall time before converting, so a session keeps its
            // local clock time across daylight saving changes. For example, 118800 seconds is
            // Monday 09:00 local.
            var start = ToUtc(weekStartLocal.AddSeconds(interval.StartSecond), timeZone);
            var end = ToUtc(weekStartLocal.AddSeconds(interval.EndSecond), timeZone);
            return new Session(interval, start, end);
        }

        private DateTime GetWeekStartUtc(TimeZoneInfo timeZone)
        {
            // ConvertTimeFromUtc rejects a Local-kind value, so the kind is forced to Utc first.
            var localNow = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(UtcNow, DateTimeKind.Utc), timeZone);
            // DayOfWeek counts Sunday as 0, so a Wednesday goes back three days to Sunday 00:00
            // local.
            var weekStartLocal = localNow.Date.AddDays(-(int) localNow.DayOfWeek);
            return ToUtc(weekStartLocal, timeZone);
        }

        private static DateTime ToUtc(DateTime local, TimeZoneInfo timeZone)
        {
            // ConvertTimeToUtc throws for a Utc or Local kind that doesn't match the zone, so the
            // kind is cleared. An ambiguous local time is read as standard time.
            local = DateTime.SpecifyKind(local, DateTimeKind.Unspecified);
            // A time skipped by a daylight saving change is taken one hour later.
            if (timeZone.IsInvalidTime(local))
                local = local.AddHours(1);
            return TimeZoneInfo.ConvertTimeToUtc(local, timeZone);
        }

        private static bool IsHoliday(ISymbol symbol, DateTime utcTime)
        {
            return symbol.Holidays != null && symbol.Holidays.Any(holiday => holiday.TakesPlaceAt(utcTime));
        }

        private static TimeZoneInfo GetTimeZone(ISymbol symbol) => symbol.ScheduleTimeZone ?? TimeZoneInfo.Utc;

        private readonly struct Session
        {
            public Session(ISymbolTradingInterval interval, DateTime startUtc, DateTime endUtc)
            {
                Interval = interval;
                StartUtc = startUtc;
                EndUtc = endUtc;
            }

            public ISymbolTradingInterval Interval { get; }
            public DateTime StartUtc { get; }
            public DateTime EndUtc { get; }
        }
    }
}
