/*
 * Computes the start date that pairs with a given end date for a strategy ROI period.
 */
namespace Mobile.Infrastructure.Server.Copy
{
    using Domain.Copy.Roi;
    using System;

    public interface IStrategyRoiPeriodDateCalculator
    {
        DateTime CalculateStartDate(DateTime endDate, StrategyRoiPeriod period);
    }
}
