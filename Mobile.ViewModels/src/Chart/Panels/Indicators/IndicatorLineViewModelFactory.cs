/*
 * Creates IndicatorLineViewModel records. It hands the data series, line and indicator instance
 * straight through in the same order, and builds a new record on every call.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel;
using Mobile.Domain.DataSeries;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IIndicatorLineViewModelFactory))]
    public class IndicatorLineViewModelFactory : IIndicatorLineViewModelFactory
    {
        public IIndicatorLineViewModel Create(NumericDataSeries dataSeries, UIThreadLine line, IUIThreadIndicatorInstance uiThreadIndicatorInstance)
        {
            return new IndicatorLineViewModel(dataSeries, line, uiThreadIndicatorInstance);
        }
    }
}
