/*
 * One selectable row in the favorite chart period dialog. Its IsSelected is a calculated field
 * that compares the shared period context with the row's own period, refreshed whenever the
 * context raises UpdatedInMainThread. Clicking writes the row's period into the context, switches
 * the chart plot type to Heikin Ashi when the change calls for it, and closes the screen through
 * the close service the dialog hands to every row. Dispose releases the command and detaches from
 * the context event.
 */
using System;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.ChartFrames;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Commands;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.Domain.Chart;

namespace Mobile.Droid.ViewModels.Chart
{
	public sealed class ShowFavoriteChartFramePeriodDialogFragmentItemViewModel : ViewModel, IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel
    {
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartJsonContext _chartJsonContext;
        private readonly ICloseScreenService _closeScreenService;
        private readonly IIsChartFramePeriodChangedToHeikinAshiService _isChartFramePeriodChangedToHeikinAshiService;
        /// <summary>
        /// Cached IsSelected value, recomputed by Refresh in the context update handler.
        /// </summary>
        private readonly ICalculatedField<bool> _isSelectedField;

        public ShowFavoriteChartFramePeriodDialogFragmentItemViewModel(ChartFramePeriod chartFramePeriod,
                                                                       IChartFramePeriodContext chartFramePeriodContext,
                                                                       ICloseScreenService closeScreenService,
                                                                       IChartJsonContext chartJsonContext,
                                                                       IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                                       IIsChartFramePeriodChangedToHeikinAshiService isChartFramePeriodChangedToHeikinAshiService)
        {
            _chartFramePeriodContext = chartFramePeriodContext;
            _isChartFramePeriodChangedToHeikinAshiService = isChartFramePeriodChangedToHeikinAshiService;
            _closeScreenService = closeScreenService;
            _chartJsonContext = chartJsonContext;
            ChartFramePeriod = chartFramePeriod;
            ClickCommand = mobileRelayCommandFactory.Create(OnClickCommandExecute);

            _isSelectedField = CalculatedFields.CreateCalculatedField<bool>(this, nameof(IsSelected),
                                                                            () => _chartFramePeriodContext.ChartFramePeriod == ChartFramePeriod);
            // The subscription keeps IsSelected in step when another row or screen changes the
            // shared period. Dispose must remove this handler, or the context's event keeps a
            // reference to this row.
            _chartFramePeriodContext.UpdatedInMainThread += OnChartFramePeriodContextUpdated;
        }

        public ChartFramePeriod ChartFramePeriod { get; }

        public bool IsSelected => _isSelectedField.Value;

        public IMobileCommand ClickCommand { get; }

        public string Title
        {
            get
            {
                // Maps the period's runtime type to a label. For a TickFramePeriod the result is
                // "Tick: " followed by its ToLongName(), and any type not listed throws
                // ArgumentOutOfRangeException.
                var plotTypeName = ChartFramePeriod switch
                {
                    StandardTimeFramePeriod _ => MobileStrings.StandardAsPluralAdjective,
                    HeikinAshiTimeFramePeriod _ => "Heikin Ashi",
                    TickFramePeriod _ => "Tick",
                    RenkoFramePeriod _ => "Renko",
                    RangeFramePeriod _ => "Range",
                    _ => throw new ArgumentOutOfRangeException()
                };
                return $"{plotTypeName}: {ChartFramePeriod.ToLongName()}";
            }
        }

        private void OnChartFramePeriodContextUpdated()
        {
            _isSelectedField.Refresh();
        }

        private void OnClickCommandExecute()
        {
            // The previous period must be read before the assignment below, because the Heikin
            // Ashi check compares the old and new values.
            var initialChartFramePeriod = _chartFramePeriodContext.ChartFramePeriod;
            _chartFramePeriodContext.ChartFramePeriod = ChartFramePeriod;

            if (_isChartFramePeriodChangedToHeikinAshiService.IsChartFramePeriodChangedToHeikinAshi(initialChartFramePeriod, ChartFramePeriod))
            {
                _chartJsonContext.ChartPlotType = ChartPlotType.HeikinAshi;
            }
            // Closing happens last, so the context and plot type are already updated when the
            // dialog goes away.
            _closeScreenService.Close();
        }

        public void Dispose()
        {
            ClickCommand.Dispose();
            _chartFramePeriodContext.UpdatedInMainThread -= OnChartFramePeriodContextUpdated;
        }
    }
}
