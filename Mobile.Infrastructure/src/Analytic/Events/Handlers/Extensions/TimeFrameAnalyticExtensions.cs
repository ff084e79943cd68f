/*
 * Exposes a chart period's analytic label, which is exactly whatever ToShortName returns for it.
 */
using Mobile.Domain.ChartFrames;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.Extensions
{
    public static class TimeFrameAnalyticExtensions
    {
        public static string ToAnalyticString(this ChartFramePeriod chartFramePeriod)
        {
            return chartFramePeriod.ToShortName();
        }
    }
}
