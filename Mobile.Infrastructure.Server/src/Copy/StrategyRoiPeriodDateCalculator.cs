/*
 * Turns an end date and a ROI period into the period's start date. Paired enum values such as Week
 * and OneWeek give the same start, and the time of day is kept.
 */
namespace Mobile.Infrastructure.Server.Copy
{
    using Core.Container.Attributes;
    using Domain.Copy.Roi;
    using System;

    /// <summary>
    /// Calendar periods count back from the end date (a month back from 31 March is 28 or 29
    /// February); the periods with no fixed length start at DateTime.MinValue.
    /// </summary>
    [Export(typeof(IStrategyRoiPeriodDateCalculator))]
    public sealed class StrategyRoiPeriodDateCalculator : IStrategyRoiPeriodDateCalculator
    {
        public DateTime CalculateStartDate(DateTime endDate, StrategyRoiPeriod period)
        {
            switch (period)
            {
                case StrategyRoiPeriod.Day:
                    // Day, Week and ThirtyDays subtract whole days, so ThirtyDays back from 31
                    // March gives 1 March, not the end of February.
                    return endDate.AddDays(-1);
                case StrategyRoiPeriod.Week:
                case StrategyRoiPeriod.OneWeek:
                    return endDate.AddDays(-7);
                case StrategyRoiPeriod.ThirtyDays:
                    return endDate.AddDays(-30);
                case StrategyRoiPeriod.Month:
                case StrategyRoiPeriod.OneMonth:
                    return endDate.AddMonths(-1);
                case StrategyRoiPeriod.Quarter:
                case StrategyRoiPeriod.ThreeMonths:
                    return endDate.AddMonths(-3);
                case StrategyRoiPeriod.Half:
                case StrategyRoiPeriod.SixMonths:
                    return endDate.AddMonths(-6);
                case StrategyRoiPeriod.Year:
                case StrategyRoiPeriod.OneYear:
                    // A year back from 29 February gives 28 February.
                    return endDate.AddYears(-1);
                default:
                    // Every value not listed above falls here, so its range reaches back to the
                    // earliest representable date.
                    return DateTime.MinValue;
            }
        }
    }
}
