/*
 * Creates one period view model, passing it the period and the context that holds the currently
 * selected period.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Copy.Roi;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IRoiPeriodViewModelFactory
    {
        [NotNull] IRoiPeriodViewModel Create(StrategyRoiPeriod period, IContext<StrategyRoiPeriod> selectedRoiPeriodContext);
    }
}
