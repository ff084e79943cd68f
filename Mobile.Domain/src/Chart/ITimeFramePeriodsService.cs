/*
 * Computes date bounds for chart loading: an initial end date, an initial start date per frame
 * period, and a start date derived from a given end date.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.ChartFrames;
using System;

namespace Mobile.Domain.Chart
{
    public interface ITimeFramePeriodsService : IReadyStatusProvider
    {
        DateTime GetInitialStartDateFor( ChartFramePeriod chartFramePeriod );

        DateTime GetInitialEndDate();

        DateTime GetStartDateByEndDate( ChartFramePeriod chartFramePeriod, DateTime endDate );
    }
}
