/*
 * Creates the tools-panel view model for each full-screen chart. The class is exported as a
 * singleton and receives the six child-panel factories once: three generic factories keyed only on
 * the chart context (crosshair, position, order), the main-panel and drawing-panel factories, and
 * the price-alerts factory. Create passes the per-chart contexts and these shared factories on to
 * a new ChartToolsPanelViewModel, which uses them to build its children.
 */
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    [Export(InstanceKind.Singleton, typeof (IChartToolsPanelViewModelFactory))]
    public class ChartToolsPanelViewModelFactory : IChartToolsPanelViewModelFactory
    {
        /// <summary>
        /// The fields are kept in alphabetical order, which differs from the constructor's
        /// parameter order; only the order passed in Create matters.
        /// </summary>
        private readonly IFactory<IThreadSafeChartContext, IChartCrosshairToolsPanelViewModel> _chartCrosshairToolsPanelViewModelFactory;
        private readonly IChartDrawingToolsPanelViewModelFactory _chartDrawingToolsPanelViewModelFactory;
        private readonly IChartMainToolsPanelViewModelFactory _chartMainToolsPanelViewModelFactory;
        private readonly IFactory<IThreadSafeChartContext, IChartOrderToolsPanelViewModel> _chartOrderToolsPanelViewModelFactory;
        private readonly IFactory<IThreadSafeChartContext, IChartPositionToolsPanelViewModel> _chartPositionToolsPanelViewModelFactory;
        private readonly IFactory<IThreadSafeChartContext, IChartPriceAlertsToolsPanelViewModel> _chartPriceAlertsToolsPanelViewModelFactory;

        public ChartToolsPanelViewModelFactory(IFactory<IThreadSafeChartContext, IChartCrosshairToolsPanelViewModel> chartCrosshairToolsPanelViewModelFactory,
                                               IFactory<IThreadSafeChartContext, IChartPositionToolsPanelViewModel> chartPositionToolsPanelViewModelFactory,
                                               IFactory<IThreadSafeChartContext, IChartOrderToolsPanelViewModel> chartOrderToolsPanelViewModelFactory,
                                               IChartMainToolsPanelViewModelFactory chartMainToolsPanelViewModelFactory,
                                               IChartDrawingToolsPanelViewModelFactory chartDrawingToolsPanelViewModelFactory,
                                               IFactory<IThreadSafeChartContext, IChartPriceAlertsToolsPanelViewModel> chartPriceAlertsToolsPanelViewModelFactory)
        {
            _chartCrosshairToolsPanelViewModelFactory = chartCrosshairToolsPanelViewModelFactory;
            _chartPositionToolsPanelViewModelFactory = chartPositionToolsPanelViewModelFactory;
            _chartOrderToolsPanelViewModelFactory = chartOrderToolsPanelViewModelFactory;
            _chartMainToolsPanelViewModelFactory = chartMainToolsPanelViewModelFactory;
            _chartDrawingToolsPanelViewModelFactory = chartDrawingToolsPanelViewModelFactory;
            _chartPriceAlertsToolsPanelViewModelFactory = chartPriceAlertsToolsPanelViewModelFactory;
        }

        /// <summary>
        /// Every call returns a new panel view model that subscribes to events on
        /// threadSafeChartContext, so the caller owns it and must call Dispose on it.
        /// </summary>
        public IChartToolsPanelViewModel Create(IThreadSafeChartContext threadSafeChartContext, IMainThreadIndicatorService mainThreadIndicatorService, IMainThreadDrawingRepository mainThreadDrawingRepository,
                                                IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext, ISymbolContext symbolContext)
        {
            // The factory arguments are passed in the order crosshair, position, order, main,
            // drawing, price alerts, which matches ChartToolsPanelViewModel's constructor.
            return new ChartToolsPanelViewModel(threadSafeChartContext, mainThreadIndicatorService, mainThreadDrawingRepository, chartFramePeriodContext, chartJsonContext, symbolContext,
                _chartCrosshairToolsPanelViewModelFactory,
                _chartPositionToolsPanelViewModelFactory,
                _chartOrderToolsPanelViewModelFactory,
                _chartMainToolsPanelViewModelFactory,
                _chartDrawingToolsPanelViewModelFactory,
                _chartPriceAlertsToolsPanelViewModelFactory);
        }
    }
}
