/*
 * Converts each TimeFrame to a fixed length in minutes and builds everything else on that one
 * table: the TimeSpan, the reverse lookup, ordering by length, the kind of frame and its short and
 * long labels. ToMinutes is the only place lengths are defined, so an enum member without a case
 * there makes every other method throw ArgumentOutOfRangeException for it. Weekly and Monthly are
 * checked by identity before minutes are used, because their 7 and 30 days would otherwise be read
 * as plain day counts.
 */
using System;

namespace Mobile.Domain.TrendBars
{
    public static class TimeFrameExtensions
    {
        /// <summary>
        /// How long one bar lasts; a month counts as 30 days.
        /// </summary>
        public static TimeSpan ToTimeSpan(this TimeFrame timeFrame)
        {
            // Goes through ToMinutes, so a frame with no case there throws here too; Daily gives
            // 1440 minutes, one day.
            return TimeSpan.FromMinutes(timeFrame.ToMinutes());
        }

        public static int ToMinutes(this TimeFrame timeFrame)
        {
            switch (timeFrame)
            {
                case TimeFrame.Minute: return 1;
                case TimeFrame.Minute2: return 2;
                case TimeFrame.Minute3: return 3;
                case TimeFrame.Minute4: return 4;
                case TimeFrame.Minute5: return 5;
                case TimeFrame.Minute6: return 6;
                case TimeFrame.Minute7: return 7;
                case TimeFrame.Minute8: return 8;
                case TimeFrame.Minute9: return 9;
                case TimeFrame.Minute10: return 10;
                case TimeFrame.Minute15: return 15;
                case TimeFrame.Minute20: return 20;
                case TimeFrame.Minute30: return 30;
                case TimeFrame.Minute45: return 45;
                case TimeFrame.Hour: return 60;
                case TimeFrame.Hour2: return 2 * 60;
                case TimeFrame.Hour3: return 3 * 60;
                case TimeFrame.Hour4: return 4 * 60;
                case TimeFrame.Hour6: return 6 * 60;
                case TimeFrame.Hour8: return 8 * 60;
                case TimeFrame.Hour12: return 12 * 60;
                case TimeFrame.Daily: return 24 * 60;
                case TimeFrame.Day2: return 2 * 24 * 60;
                case TimeFrame.Day3: return 3 * 24 * 60;
                case TimeFrame.Weekly: return 7 * 24 * 60;
                case TimeFrame.Monthly: return 30 * 24 * 60;
                // Any value without a case ends here, including an integer cast to TimeFrame that
                // names no member.
                default: throw new ArgumentOutOfRangeException(nameof(timeFrame));
            }
        }

        /// <summary>The time frame lasting the given number of minutes; throws when there is none.</summary>
        public static TimeFrame FromMinutesToTimeFrame(this int minutes)
        {
            // Scans members in Enum.GetValues order and returns the first whose length matches, so
            // 240 gives Hour4; a count with no member, such as 11, ends in the throw below.
            foreach (TimeFrame timeFrame in Enum.GetValues(typeof(TimeFrame)))
            {
                if (timeFrame.ToMinutes() == minutes)
                    return timeFrame;
            }

            throw new ArgumentOutOfRangeException(nameof(minutes));
        }

        public static int CompareByMinutesTo(this TimeFrame timeFrame, TimeFrame other)
        {
            // Orders by length rather than by enum value: Hour4 (240) compares greater than
            // Minute45 (45) whatever their declared values.
            return timeFrame.ToMinutes().CompareTo(other.ToMinutes());
        }

        public static TimeFrameType GetTimeFrameType(this TimeFrame timeFrame)
        {
            // Weekly and Monthly are checked first so they report Week and Month instead of
            // falling into DaysTimeFrame by their minute counts.
            if (timeFrame == TimeFrame.Weekly) return TimeFrameType.Week;
            if (timeFrame == TimeFrame.Monthly) return TimeFrameType.Month;
            var minutes = timeFrame.ToMinutes();
            // Under 60 minutes is a minutes frame and 60 to 1439 is hours, so Hour12 (720) is
            // HoursTimeFrame while Daily (1440) falls through to days.
            if (minutes < 60) return TimeFrameType.MinutesTimeFrame;
            if (minutes < 24 * 60) return TimeFrameType.HoursTimeFrame;
            return TimeFrameType.DaysTimeFrame;
        }

        public static string ToShortName(this TimeFrame timeFrame)
        {
            var minutes = timeFrame.ToMinutes();
            if (timeFrame == TimeFrame.Monthly) return "1M";
            if (timeFrame == TimeFrame.Weekly) return "1W";
            // Integer division drops any remainder: Day3 is 4320 minutes, 4320 / 1440 = 3, giving
            // "3D"; Hour4 gives 240 / 60 = 4, "4h".
            if (minutes >= 24 * 60) return minutes / (24 * 60) + "D";
            if (minutes >= 60) return minutes / 60 + "h";
            return minutes + "m";
        }

        public static string ToLongName(this TimeFrame timeFrame)
        {
            var minutes = timeFrame.ToMinutes();
            if (timeFrame == TimeFrame.Monthly) return "1 Month";
            if (timeFrame == TimeFrame.Weekly) return "1 Week";
            // Uses the same thresholds as ToShortName: Hour2 gives 120 / 60 = 2 and reads "2
            // Hours", while Minute reads "1 Minute".
            if (minutes >= 24 * 60) return Plural(minutes / (24 * 60), "Day");
            if (minutes >= 60) return Plural(minutes / 60, "Hour");
            return Plural(minutes, "Minute");
        }

        private static string Plural(int count, string unit)
        {
            // Adds "s" for every count except 1, so a count of 0 would read "0 Minutes".
            return count + " " + unit + (count == 1 ? string.Empty : "s");
        }
    }
}
