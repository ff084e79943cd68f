/*
 * Static day-length TimeSpan shortcuts that need no number to act on.
 */
using System;

namespace Core.Tools.Extensions
{
    public static class TimeSpanBuilder
    {
        public static TimeSpan Day() => TimeSpan.FromDays(1);

        public static TimeSpan Days(int days) => TimeSpan.FromDays(days);
    }
}
