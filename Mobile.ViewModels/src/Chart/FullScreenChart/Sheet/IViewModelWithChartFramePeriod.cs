/*
 * Adds a readable ChartFramePeriod value to the frame-period view model base contract.
 */
using Mobile.Domain.ChartFrames;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IViewModelWithChartFramePeriod : IChartFramePeriodViewModelBase
    {
        ChartFramePeriod ChartFramePeriod { get; }
    }
}
