/*
 * Wires three event handlers in the constructor and removes them in Dispose. The instance must be
 * disposed, or both contexts keep holding and calling it. Options flow one way only, from JSON
 * into the context. The plot type flows both ways.
 */
using Core.Container.Attributes;
using Mobile.AlgoModel.Chart;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// Keeps a chart's thread-safe context and its saved JSON in step: option and plot type changes
    /// in the JSON are copied into the context, and a plot type picked through the context is saved.
    /// </summary>
    [Export(InstanceKind.SharedSingleThreaded, typeof(IThreadSafeChartContextPersistenceBehavior))]
    public sealed class ThreadSafeChartContextPersistenceBehavior : IThreadSafeChartContextPersistenceBehavior
    {
        private readonly IChartJsonContext _chartJsonContext;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        public ThreadSafeChartContextPersistenceBehavior(IThreadSafeChartContext threadSafeChartContext, IChartJsonContext chartJsonContext)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _chartJsonContext = chartJsonContext;

            // Nothing is copied at construction, so the context keeps whatever values it had until
            // the JSON context raises its first update.
            _chartJsonContext.OptionsUpdated += OnOptionsUpdated;
            _chartJsonContext.ChartPlotTypeUpdated += OnChartPlotTypeUpdated;
            _threadSafeChartContext.ChartPlotTypeContext.ChangedInMainThread += OnChartPlotTypeContextChanged;
        }

        private void OnOptionsUpdated()
        {
            var options = _chartJsonContext.ChartOptions;
            // Every flag is pushed on each options update, whether or not it changed. A new chart
            // option needs its own line here, or the context never sees it.
            _threadSafeChartContext.ChartAskOptionContext.SetValue(options.ShowAsk);
            _threadSafeChartContext.ChartBidOptionContext.SetValue(options.ShowBid);
            _threadSafeChartContext.ChartOrdersOptionContext.SetValue(options.ShowOrders);
            _threadSafeChartContext.ChartPositionsOptionContext.SetValue(options.ShowPositions);
            _threadSafeChartContext.ChartPriceAlertsOptionContext.SetValue(options.ShowPriceAlerts);
            _threadSafeChartContext.ChartTargetsOptionContext.SetValue(options.ShowTargets);
            _threadSafeChartContext.ChartTickVolumeOptionContext.SetValue(options.ShowVolume);
            _threadSafeChartContext.ChartPeriodSeparatorsOptionContext.SetValue(options.ShowPeriodSeparators);
            _threadSafeChartContext.ChartGridOptionContext.SetValue(options.ShowGrid);
            _threadSafeChartContext.ChartIndicatorTitlesOptionContext.SetValue(options.ShowIndicatorTitles);
        }

        private void OnChartPlotTypeUpdated()
        {
            _threadSafeChartContext.ChartPlotTypeContext.SetValue(_chartJsonContext.ChartPlotType);
        }

        private void OnChartPlotTypeContextChanged()
        {
            var chartPlotType = _threadSafeChartContext.ChartPlotTypeContext.MainThreadValue;
            // When the JSON already holds this plot type nothing is saved. So if a value that came
            // from JSON through OnChartPlotTypeUpdated returns here as a context change, it does
            // not cause another save.
            if (_chartJsonContext.ChartPlotType == chartPlotType)
            {
                return;
            }

            _chartJsonContext.ChartPlotType = chartPlotType;
            // The JSON property is set before SaveChart so that the save writes the new plot type.
            _chartJsonContext.SaveChart();
        }

        public void Dispose()
        {
            _chartJsonContext.OptionsUpdated -= OnOptionsUpdated;
            _chartJsonContext.ChartPlotTypeUpdated -= OnChartPlotTypeUpdated;
            _threadSafeChartContext.ChartPlotTypeContext.ChangedInMainThread -= OnChartPlotTypeContextChanged;
        }
    }
}
