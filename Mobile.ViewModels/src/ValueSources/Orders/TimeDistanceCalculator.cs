/*
 * Splits the span between two DateTime values into whole years, then up to twelve months, then
 * days, hours, minutes and seconds taken from the leftover TimeSpan. Calculate checks the kinds,
 * and when the internal step fails with ArgumentOutOfRangeException it logs the inputs and
 * rethrows.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.ViewModels.ValueSources.Orders
{
    [Export(InstanceKind.PerResolve, typeof(ITimeDistanceCalculator))]
    public class TimeDistanceCalculator : ITimeDistanceCalculator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("TimeDistanceCalculator");

        public TimeDistance Calculate(DateTime frm, DateTime to)
        {
            // Both values must have the same DateTimeKind.
            if (frm.Kind != to.Kind)
            {
                throw new ArgumentException("from.Kind != to.Kind", nameof(frm));
            }
            try
            {
                return CalculateInternal(frm, to);
            }
            catch (ArgumentOutOfRangeException e)
            {
                _logger.Info(
                    $"Calculate input arguments: frm: {frm:O}, to: {@to:O}");
                _logger.Error(e, "CTXM-5499 and CTXM-5233");
                throw;
            }
        }

        private static TimeDistance CalculateInternal(DateTime frm, DateTime to)
        {
            // A negative span is rejected.
            if (to < frm)
            {
                throw new InvalidOperationException("'To' date must be not less than 'from' date");
            }

            // Drops the sub-second part of the start.
            frm = new DateTime(frm.Year, frm.Month, frm.Day, frm.Hour, frm.Minute, frm.Second);

            int years = 0;
            // Years are first estimated from the calendar year difference: for a start in May and
            // an end in March three years later, subtracting 3 moves the end before the start, so
            // it becomes 2.
            if (to.Year > frm.Year)
            {
                years = checked(to.Year - frm.Year);
                to = to.AddYears(checked(0 - years));

                if (to < frm)
                {
                    to = to.AddYears(1);
                    years = checked(years - 1);
                }
            }

            // Less than a year remains at this point.
            var months = CountMonths(frm, to);
            to = to.AddMonths(checked(0 - months));

            var remainder = to - frm;
            return new TimeDistance(years, months, remainder.Days, remainder.Hours, remainder.Minutes,
                remainder.Seconds);
        }

        /// <summary>
        /// Returns the first m, from 0 up to 12, for which the target minus m+1 months falls before now.
        /// </summary>
        private static int CountMonths(DateTime now, DateTime targetValue)
        {
            int month;
            // For a start on the 10th and an end on the 25th two months later, stepping back 1 and
            // 2 months stays on or after the start, while 3 months falls before it, so the result
            // is 2 and 15 days remain.
            for (month = 0; month < 12; month = checked(month + 1))
            {
                if (targetValue.AddMonths(checked(0 - (month + 1))) < now)
                {
                    break;
                }
            }
            return month;
        }
    }
}
