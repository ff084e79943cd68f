/*
 * Marker interface that fixes IItemsComparer to chart frame period view models and adds nothing
 * else.
 */
using Mobile.ViewModels.Instrumentation.Collections.Sorting;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartFramePeriodItemComparer : IItemsComparer<IChartFramePeriodViewModelBase>
    {
    }
}
