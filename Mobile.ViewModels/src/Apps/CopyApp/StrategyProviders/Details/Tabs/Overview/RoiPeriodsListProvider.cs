/*
 * Supplies the fixed list of ROI periods, from thirty days up to All; every call returns the same
 * static array.
 */
using System.Collections.Generic;
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public class RoiPeriodsListProvider : IRoiPeriodsListProvider
    {
        private static readonly StrategyRoiPeriod[] Periods =
        {
            StrategyRoiPeriod.ThirtyDays, StrategyRoiPeriod.ThreeMonths, StrategyRoiPeriod.SixMonths,
            StrategyRoiPeriod.OneYear, StrategyRoiPeriod.All
        };

        public IReadOnlyCollection<StrategyRoiPeriod> GetAll()
        {
            return Periods;
        }
    }
}
