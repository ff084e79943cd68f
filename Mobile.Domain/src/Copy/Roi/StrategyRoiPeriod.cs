/*
 * Period choices for ROI data. ThirtyDays is zero and therefore the default.
 */
using System;

namespace Mobile.Domain.Copy.Roi
{
    public enum StrategyRoiPeriod
    {
        ThirtyDays,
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
        ThreeMonths,
        SixMonths,
        OneYear,
    }
}
