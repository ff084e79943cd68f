/*
 * Creates plot type sheet view models. One exported instance keeps the command factory and the
 * analytics service, and each Create call builds a new ChartPlotTypeSheetViewModel for the given
 * chart, frame period and symbol contexts.
 */
using Mobile.AlgoModel.Chart;
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Context;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    [ExportAttribute(InstanceKind.Singleton, typeof(IChartPlotTypeSheetViewModelFactory))]
    public class ChartPlotTypeSheetViewModelFactory : IChartPlotTypeSheetViewModelFactory
    {
        private readonly IAnalyticService _analyticService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public ChartPlotTypeSheetViewModelFactory(IMobileRelayCommandFactory mobileRelayCommandFactory, IAnalyticService analyticService)
        {
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _analyticService = analyticService;
        }

        /// <summary>
        /// Returns a new sheet on each call and keeps no reference to it, so calling its Dispose is
        /// up to the caller.
        /// </summary>
        public IChartPlotTypeSheetViewModel Create(IThreadSafeChartContext threadSafeChartContext, IChartFramePeriodContext chartFramePeriodContext, ISymbolContext symbolContext)
        {
            return new ChartPlotTypeSheetViewModel(threadSafeChartContext, chartFramePeriodContext, symbolContext, _mobileRelayCommandFactory, _analyticService);
        }
    }
}
