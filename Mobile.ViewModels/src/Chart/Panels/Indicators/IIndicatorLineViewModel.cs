/*
 * Links one UI-thread line to its numeric data series and to its indicator instance.
 */
using Mobile.AlgoModel;
using Mobile.Domain.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    public interface IIndicatorLineViewModel
    {
        NumericDataSeries DataSeries { get; }
        UIThreadLine Line { get; }
        IUIThreadIndicatorInstance IndicatorInstance { get; }
    }
}
