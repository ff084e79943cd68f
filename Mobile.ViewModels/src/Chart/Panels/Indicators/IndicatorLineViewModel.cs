/*
 * Immutable record grouping an indicator's numeric data series, its line, and owning indicator
 * instance.
 */
using Mobile.AlgoModel;
using Mobile.Domain.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    public record IndicatorLineViewModel(NumericDataSeries DataSeries, UIThreadLine Line,
        IUIThreadIndicatorInstance IndicatorInstance) : IIndicatorLineViewModel;
}
