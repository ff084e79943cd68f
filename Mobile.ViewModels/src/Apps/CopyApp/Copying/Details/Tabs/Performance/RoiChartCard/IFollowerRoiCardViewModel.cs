/*
 * Declares the chart card contract: a settable mode choosing between ROI and equity display, plus
 * the two chart view models it switches between.
 */
using Mobile.ViewModels.Apps.CopyApp.EquityChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.RoiChartCard;

public partial interface IFollowerRoiCardViewModel : IViewModel
{
    RoiCardMode Mode { get; set; }

    IRoiChartWithAxesViewModel RoiChartViewModel { get; }

    IEquityChartWithAxesViewModel EquityChartWithAxesViewModel { get; }
}
