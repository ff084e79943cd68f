using System;
using System.Linq;

namespace Mobile.ViewModels.Controls.BalanceLine.MarketSessions
{
	/// <summary>
	/// A trading session that works every weekday between two UTC times of day; it may span midnight.
	/// The forex week runs from Sunday 21:00 to Friday 22:00 UTC, so no session works outside it.
	/// </summary>
	internal sealed class MarketSession : IMarketSession
	{
		private static readonly TimeSpan WeekOpensAt = TimeSpan.FromHours(21); // Sunday
		private static readonly TimeSpan WeekClosesAt = TimeSpan.FromHours(22); // Friday

		private readonly TimeSpan _start;
		private readonly TimeSpan _end;

		public MarketSession(string name, int startHourUtc, int endHourUtc)
		{
			Name = name;
			_start = TimeSpan.FromHours(startHourUtc);
			_end = TimeSpan.FromHours(endHourUtc);
		}

		public string Name { get; }

		public bool WorksAt(DateTime utcTime)
		{
			if (!IsWeekOpen(utcTime))
			{
				return false;
			}

			var time = utcTime.TimeOfDay;
			return _start < _end ? time >= _start && time < _end : time >= _start || time < _end;
		}

		/// <summary>
		/// Zero while the session works; otherwise the time till its next start within the trading week.
		/// </summary>
		public TimeSpan TimeTillActive(DateTime utcTime)
		{
			if (WorksAt(utcTime))
			{
				return TimeSpan.Zero;
			}

			// The session next becomes active at one of its daily starts or when the week opens.
			var candidates = Enumerable.Range(0, 9)
				.SelectMany(day => new[] { utcTime.Date.AddDays(day) + _start, utcTime.Date.AddDays(day) + WeekOpensAt })
				.Where(candidate => candidate > utcTime && WorksAt(candidate))
				.ToArray();
			if (candidates.Length > 0)
			{
				return candidates.Min() - utcTime;
			}

			return TimeSpan.Zero;
		}

		private static bool IsWeekOpen(DateTime utcTime)
		{
			switch (utcTime.DayOfWeek)
			{
				case DayOfWeek.Saturday:
					return false;
				case DayOfWeek.Sunday:
					return utcTime.TimeOfDay >= WeekOpensAt;
				case DayOfWeek.Friday:
					return utcTime.TimeOfDay < WeekClosesAt;
				default:
					return true;
			}
		}
	}
}
