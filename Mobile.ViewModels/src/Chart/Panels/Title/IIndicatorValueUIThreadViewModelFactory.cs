/*
 * Builds the value view model for one indicator line and its data series within a panel context.
 */
using Mobile.AlgoModel;
using Mobile.Domain.DataSeries;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public interface IIndicatorValueUIThreadViewModelFactory
    {
        IIndicatorValueUIThreadViewModel Create(IUIThreadLine line, IndicatorDataSeries dataSeries, IPanelContext panelContext);
    }
}
