/*
 * Marker interface that adds nothing to IIndicatorItemViewModelBase.
 */
namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IChartRecentlyUsedIndicatorViewModel : IIndicatorItemViewModelBase
    {
    }
}
