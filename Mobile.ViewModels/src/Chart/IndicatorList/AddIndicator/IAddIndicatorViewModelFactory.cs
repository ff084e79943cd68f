/*
 * Declares the factory for the add-indicator screen. Each Create call takes the indicator service
 * and the frame period, JSON and symbol contexts.
 */
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IAddIndicatorViewModelFactory
    {
        IAddIndicatorViewModel Create(IMainThreadIndicatorService mainThreadIndicatorService, IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext, ISymbolContext symbolContext);
    }
}
