using System;
using Core.Protobuf.Server.Common;

namespace Core.Protobuf.Server.Extensions
{
    public static class ProtoDayOfWeekExtensions
    {
        /// <summary>
        /// NONE gives null; MONDAY..SUNDAY give the matching DayOfWeek.
        /// </summary>
        public static DayOfWeek? ToNullableDayOfWeek(this ProtoDayOfWeek day)
        {
            if (day == ProtoDayOfWeek.NONE)
                return null;
            return day == ProtoDayOfWeek.SUNDAY ? DayOfWeek.Sunday : (DayOfWeek)(int)day;
        }
    }
}
