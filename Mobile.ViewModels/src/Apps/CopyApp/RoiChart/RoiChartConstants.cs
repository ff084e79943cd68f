/*
 * Supplies the default ROI periods: one week for the plain follower chart and one month for the
 * follower chart with axes.
 */
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    public static class RoiChartConstants
    {
        public static StrategyRoiPeriod DefaultRoiChartStatisticPeriod
        {
            get { return StrategyRoiPeriod.OneWeek; }
        }


        public static StrategyRoiPeriod DefaultExtendedRoiChartStatisticPeriod
        {
            get { return StrategyRoiPeriod.OneMonth; }
        }
    }
}
