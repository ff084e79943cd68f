/*
 * Drives the plot type sheet, which has five commands that each pick one ChartPlotType. A command
 * logs a change event when the pick differs from the current type, writes the pick to the chart's
 * plot type context, and clears the selected sheet. The displayed selection is a calculated field
 * seeded with the context's main thread value and refreshed when the context reports a change on
 * the main thread. Dispose detaches that handler and disposes the five commands.
 */
using Mobile.AlgoModel.Chart;
using Core.Binding;
using Core.Binding.Core;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.Chart;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public sealed class ChartPlotTypeSheetViewModel : ViewModel, IChartPlotTypeSheetViewModel
    {
        private readonly IAnalyticService _analyticService;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly ICalculatedField<ChartPlotType> _chartPlotTypeField;
        private readonly ISymbolContext _symbolContext;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        public ChartPlotTypeSheetViewModel(IThreadSafeChartContext threadSafeChartContext, IChartFramePeriodContext chartFramePeriodContext, ISymbolContext symbolContext, IMobileRelayCommandFactory mobileRelayCommandFactory, IAnalyticService analyticService)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _chartFramePeriodContext = chartFramePeriodContext;
            _symbolContext = symbolContext;
            _analyticService = analyticService;
            SetBarsCommand = mobileRelayCommandFactory.Create(() => SetValueAndClose(ChartPlotType.Bars));
            SetCandleSticksCommand = mobileRelayCommandFactory.Create(() => SetValueAndClose(ChartPlotType.CandleSticks));
            SetLineCommand = mobileRelayCommandFactory.Create(() => SetValueAndClose(ChartPlotType.Line));
            SetDotsCommand = mobileRelayCommandFactory.Create(() => SetValueAndClose(ChartPlotType.Dots));
            SetAreaCommand = mobileRelayCommandFactory.Create(() => SetValueAndClose(ChartPlotType.Area));
            // Seeded with the current value and recomputed only through Refresh, so
            // SelectedChartPlotType follows the context only through OnPlotTypeChanged.
            _chartPlotTypeField = CalculatedFields.CreateCalculatedField(this, nameof(SelectedChartPlotType), () => _threadSafeChartContext.ChartPlotTypeContext.MainThreadValue, _threadSafeChartContext.ChartPlotTypeContext.MainThreadValue);

            // Without this subscription, the displayed type would keep the value it had at
            // construction.
            _threadSafeChartContext.ChartPlotTypeContext.ChangedInMainThread += OnPlotTypeChanged;
        }

        public ChartPlotType SelectedChartPlotType => _chartPlotTypeField.Value;

        public IMobileCommand SetBarsCommand { get; }

        public IMobileCommand SetCandleSticksCommand { get; }

        public IMobileCommand SetLineCommand { get; }

        public IMobileCommand SetDotsCommand { get; }

        public IMobileCommand SetAreaCommand { get; }

        private void OnPlotTypeChanged() => _chartPlotTypeField.Refresh();

        /// <summary>
        /// The old type is read for analytics before SetValue replaces it. Reading it after
        /// SetValue could return the new type, which would give equal arguments and log no event.
        /// </summary>
        private void SetValueAndClose(ChartPlotType chartPlotType)
        {
            TryTrackAnalytic(chartPlotType, _threadSafeChartContext.ChartPlotTypeContext.MainThreadValue);
            _threadSafeChartContext.ChartPlotTypeContext.SetValue(chartPlotType);
            // The selected sheet is cleared after every pick, even when the pick is the type
            // already shown.
            _threadSafeChartContext.SelectedSheetContext.SetValue(null);
        }

        private void TryTrackAnalytic(ChartPlotType plotType, ChartPlotType oldPlotType)
        {
            // Example: with CandleSticks current, SetLineCommand tracks Line with CandleSticks as
            // the old type. SetCandleSticksCommand tracks nothing, but it still sets the value and
            // clears the sheet.
            if (plotType != oldPlotType)
            {
                var chartFramePeriod = _chartFramePeriodContext.ChartFramePeriod;
                _analyticService.Track(new ChartTypeChangedEvent(_symbolContext.Value.Name, chartFramePeriod, plotType, oldPlotType));
            }
        }

        #region IDisposable

        public void Dispose()
        {
            _threadSafeChartContext.ChartPlotTypeContext.ChangedInMainThread -= OnPlotTypeChanged;
            SetBarsCommand.Dispose();
            SetCandleSticksCommand.Dispose();
            SetLineCommand.Dispose();
            SetDotsCommand.Dispose();
            SetAreaCommand.Dispose();
        }

        #endregion
    }
}
