/*
 * Creates an indicator line view model from the same three values that IIndicatorLineViewModel
 * exposes: the data series, the line and the instance.
 */
using Mobile.AlgoModel;
using Mobile.Domain.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    public interface IIndicatorLineViewModelFactory
    {
        IIndicatorLineViewModel Create(
            NumericDataSeries dataSeries,
            UIThreadLine line,
            IUIThreadIndicatorInstance uiThreadIndicatorInstance);
    }
}
