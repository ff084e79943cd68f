/*
 * Marker interface that adds no members to IFullScreenChartViewModelBase.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface ITabletFullScreenChartViewModel : IFullScreenChartViewModelBase
    {
    }
}
