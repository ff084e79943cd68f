using System;

namespace Mobile.Domain.Symbols.TradingSessions
{
    /// <summary>
    /// A day the symbol does not trade: a date (days since 1970-01-01) with start and end seconds
    /// in the holiday's time zone; no end second means the end of the day. A recurring holiday
    /// repeats on the same date every year.
    /// </summary>
    public sealed class SymbolHoliday : ISymbolHoliday
    {
        private const int SecondsPerDay = 24 * 60 * 60;
        private readonly DateTime _date;
        private readonly int _startSecond;
        private readonly int _endSecond;
        private readonly bool _isRecurring;
        private readonly TimeZoneInfo _timeZone;

        public SymbolHoliday(string name, long holidayDate, int startSecond, int? endSecond, bool isRecurring, TimeZoneInfo timeZone)
        {
            Name = name;
            _date = DateTime.SpecifyKind(DateTime.UnixEpoch.AddDays(holidayDate), DateTimeKind.Unspecified);
            _startSecond = startSecond;
            _endSecond = endSecond ?? SecondsPerDay;
            _isRecurring = isRecurring;
            _timeZone = timeZone ?? TimeZoneInfo.Utc;
        }

        public string Name { get; }

        public DateTime StartTime => ToUtc(_date, _startSecond);

        public DateTime EndTime => ToUtc(_date, _endSecond);

        public bool TakesPlaceAt(DateTime time)
        {
            var utc = time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : time;
            var date = _date;
            if (_isRecurring)
            {
                var year = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utc, DateTimeKind.Utc), _timeZone).Year;
                if (date.Month == 2 && date.Day == 29 && !DateTime.IsLeapYear(year))
                    return false;
                date = new DateTime(year, date.Month, date.Day);
            }

            return ToUtc(date, _startSecond) <= utc && utc < ToUtc(date, _endSecond);
        }

        private DateTime ToUtc(DateTime date, int second)
        {
            return TimeZoneInfo.ConvertTimeToUtc(date.AddSeconds(second), _timeZone);
        }
    }
}
