/*
 * Reports true only when a chart switches into Heikin-Ashi from another period type, a null
 * previous period included. Staying on Heikin-Ashi, even with a new time frame, gives false.
 */
namespace Mobile.Domain.ChartFrames
{
    public class IsChartFramePeriodChangedToHeikinAshiService : IIsChartFramePeriodChangedToHeikinAshiService
    {
        public bool IsChartFramePeriodChangedToHeikinAshi(ChartFramePeriod previousChartFramePeriod, ChartFramePeriod newChartFramePeriod)
        {
            return !(previousChartFramePeriod is HeikinAshiTimeFramePeriod) && newChartFramePeriod is HeikinAshiTimeFramePeriod;
        }
    }
}
