using System;

namespace Mobile.Domain.ChartFrames
{
    public interface IIsChartFramePeriodChangedToHeikinAshiService
    {
        /// <summary>
        /// True when the period moves from a non-Heikin-Ashi period to a Heikin-Ashi one.
        /// </summary>
        bool IsChartFramePeriodChangedToHeikinAshi(ChartFramePeriod previousChartFramePeriod, ChartFramePeriod newChartFramePeriod);
    }
}
