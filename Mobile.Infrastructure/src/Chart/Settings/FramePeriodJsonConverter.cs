/*
 * Converts chart frame periods to and from their JSON codes. FromJson tries the plain time-frame
 * table first, then the Heikin-Ashi prefix with the same table, then the Renko, Range and tick
 * prefixes followed by a number; any other input throws. ToJson chooses the code by period type.
 * Both directions share the two static tables.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Chart.Settings
{
	/// <summary>
	/// Chart JSON names periods as in PeriodJson: M15 or H4 for time frames, the same with an "HA"
	/// prefix for Heikin-Ashi, T100 for ticks, Re10 for Renko and Ra10 for Range bars.
	/// </summary>
	public class FramePeriodJsonConverter : IFramePeriodJsonConverter
	{
		private const string HeikinAshiPrefix = "HA";
		private const string TickPrefix = "T";
		private const string RenkoPrefix = "Re";
		private const string RangePrefix = "Ra";

		/// <summary>
		/// One code per mapped time frame; a time frame missing from this table makes ToJson throw
		/// KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<TimeFrame, string> _timeFrameCodes = new Dictionary<TimeFrame, string>
		{
			{ TimeFrame.Minute, PeriodJson.M1 },
			{ TimeFrame.Minute2, PeriodJson.M2 },
			{ TimeFrame.Minute3, PeriodJson.M3 },
			{ TimeFrame.Minute4, PeriodJson.M4 },
			{ TimeFrame.Minute5, PeriodJson.M5 },
			{ TimeFrame.Minute6, PeriodJson.M6 },
			{ TimeFrame.Minute7, PeriodJson.M7 },
			{ TimeFrame.Minute8, PeriodJson.M8 },
			{ TimeFrame.Minute9, PeriodJson.M9 },
			{ TimeFrame.Minute10, PeriodJson.M10 },
			{ TimeFrame.Minute15, PeriodJson.M15 },
			{ TimeFrame.Minute20, PeriodJson.M20 },
			{ TimeFrame.Minute30, PeriodJson.M30 },
			{ TimeFrame.Minute45, PeriodJson.M45 },
			{ TimeFrame.Hour, PeriodJson.H1 },
			{ TimeFrame.Hour2, PeriodJson.H2 },
			{ TimeFrame.Hour3, PeriodJson.H3 },
			{ TimeFrame.Hour4, PeriodJson.H4 },
			{ TimeFrame.Hour6, PeriodJson.H6 },
			{ TimeFrame.Hour8, PeriodJson.H8 },
			{ TimeFrame.Hour12, PeriodJson.H12 },
			{ TimeFrame.Daily, PeriodJson.D1 },
			{ TimeFrame.Day2, PeriodJson.D2 },
			{ TimeFrame.Day3, PeriodJson.D3 },
			{ TimeFrame.Weekly, PeriodJson.W1 },
			{ TimeFrame.Monthly, PeriodJson.MN1 },
		};

		/// <summary>
		/// Reverse lookup built when the type is initialised; ToDictionary throws if two time
		/// frames share a code.
		/// </summary>
		private static readonly Dictionary<string, TimeFrame> _timeFramesByCode =
			_timeFrameCodes.ToDictionary(pair => pair.Value, pair => pair.Key);

		public ChartFramePeriod FromJson(string jsonValue)
		{
			// Null and empty input are rejected before any lookup.
			if (string.IsNullOrEmpty(jsonValue))
			{
				throw new ArgumentException("Empty chart period", nameof(jsonValue));
			}

			// An exact, case-sensitive match against the table; for example, the code
			// PeriodJson.H4 becomes a StandardTimeFramePeriod of Hour4.
			if (_timeFramesByCode.TryGetValue(jsonValue, out var timeFrame))
			{
				return new StandardTimeFramePeriod(timeFrame);
			}

			// Example: HA followed by the H4 code gives Heikin-Ashi Hour4, while HA followed by
			// anything not in the table falls through to the later checks.
			if (jsonValue.StartsWith(HeikinAshiPrefix, StringComparison.Ordinal) &&
				_timeFramesByCode.TryGetValue(jsonValue.Substring(HeikinAshiPrefix.Length), out timeFrame))
			{
				return new HeikinAshiTimeFramePeriod(timeFrame);
			}

			// Renko and Range are checked before tick; neither Re nor Ra starts with T, so this
			// order does not change any result.
			if (TryParseNumber(jsonValue, RenkoPrefix, out var renko))
			{
				return new RenkoFramePeriod(renko);
			}

			if (TryParseNumber(jsonValue, RangePrefix, out var range))
			{
				return new RangeFramePeriod(range);
			}

			// The tick number must also be a defined TickBarVolume value, or the input is
			// rejected.
			if (TryParseNumber(jsonValue, TickPrefix, out var ticks) && Enum.IsDefined(typeof(TickBarVolume), ticks))
			{
				return new TickFramePeriod((TickBarVolume)ticks);
			}

			throw new ArgumentException($"Unknown chart period {jsonValue}", nameof(jsonValue));
		}

		public string ToJson(ChartFramePeriod chartFramePeriod)
		{
			switch (chartFramePeriod)
			{
				case StandardTimeFramePeriod standard:
					return _timeFrameCodes[standard.Value];
				case HeikinAshiTimeFramePeriod heikinAshi:
					return HeikinAshiPrefix + _timeFrameCodes[heikinAshi.Value];
				case TickFramePeriod tick:
					// Tick JSON is written from the period's tick count, not from its enum value.
					return TickPrefix + tick.GetTickCount().ToString(CultureInfo.InvariantCulture);
				case RenkoFramePeriod renko:
					// The invariant culture keeps the digits plain, matching the invariant parse
					// in TryParseNumber.
					return RenkoPrefix + renko.Value.ToString(CultureInfo.InvariantCulture);
				case RangeFramePeriod range:
					return RangePrefix + range.Value.ToString(CultureInfo.InvariantCulture);
				default:
					throw new ArgumentException($"Unknown chart period {chartFramePeriod}", nameof(chartFramePeriod));
			}
		}

		private static bool TryParseNumber(string jsonValue, string prefix, out int number)
		{
			// Assigned first because StartsWith can short-circuit before TryParse sets the out
			// value.
			number = 0;
			// NumberStyles.None accepts digits only. Re10 gives 10, while Re-5, Re+5, "Re 10",
			// Re1.5, a bare Re, or a number beyond int range all fail.
			return jsonValue.StartsWith(prefix, StringComparison.Ordinal) &&
				int.TryParse(jsonValue.Substring(prefix.Length), NumberStyles.None, CultureInfo.InvariantCulture, out number);
		}
	}
}
