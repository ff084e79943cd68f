/*
 * One selectable ROI period entry: it pairs a StrategyRoiPeriod with a display title, a command
 * that selects it and a flag telling whether it is selected.
 */
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IRoiPeriodViewModel
    {
        [NotNull] StrategyRoiPeriod Period { get; }
        [NotNull] string Title { get; }
        [NotNull] IMobileCommand SelectCommand { get; }
        bool IsSelected { get; }
    }
}
