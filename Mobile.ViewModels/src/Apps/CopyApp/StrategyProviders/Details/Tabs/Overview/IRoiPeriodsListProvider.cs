/*
 * Returns the full read-only collection of ROI periods that can be offered.
 */
using System.Collections.Generic;
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IRoiPeriodsListProvider
    {
        IReadOnlyCollection<StrategyRoiPeriod> GetAll();
    }
}
