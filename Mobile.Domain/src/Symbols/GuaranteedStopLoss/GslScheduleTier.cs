/*
 * Holds one schedule tier: the weekday and time of day from which a multiplier applies. It is
 * read-only after construction, and GslScheduleService compares its DayOfWeek and Time against a
 * moment to find the tier in force.
 */
using System;
using Core.Tools.Extensions;

namespace Mobile.Domain.Symbols.GuaranteedStopLoss
{
    public sealed class GslScheduleTier
    {
        public GslScheduleTier(DayOfWeek dayOfWeek, TimeSpan time, decimal multiplier)
        {
            DayOfWeek = dayOfWeek;
            Time = time;
            Multiplier = multiplier;
        }

        public DayOfWeek DayOfWeek { get; }

        public TimeSpan Time { get; }

        public decimal Multiplier { get; }
    }
}
