/*
 * Exposes a settable chart frame period together with a PeriodChanged event.
 */
using System;
using Mobile.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart
{
    public interface IChartFramePeriodPersistenceService
    {
        ChartFramePeriod Period { get; set; }

        event Action PeriodChanged;
    }
}
