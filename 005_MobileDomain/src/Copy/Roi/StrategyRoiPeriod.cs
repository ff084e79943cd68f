using System;

namespace Mobile.Domain.Copy.Roi
{
    public enum StrategyRoiPeriod
    {
        Week,
        Month,
        Quarter,
        Half,
        Year,
        AllLife,
        Day,
        Max,
        All,
        OneWeek,
        OneMonth,
        Unknown,
        ThirtyDays,
        ThreeMonths,
        SixMonths,
        OneYear,
    }
}
