/*
 * Represents one favorite chart-period button in the full-screen chart sheet. A click writes its
 * period to the shared period context, closes the sheet, and switches the plot type to candles
 * when the helper service judges the change as one to Heikin Ashi. IsSelected is compared against
 * the period context, and a change notice for it is raised whenever that context reports an update
 * on the main thread. Dispose removes that subscription and disposes the command.
 */
#nullable enable
using Core.Binding.Core;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
	public sealed class FavoriteChartFramePeriodViewModel : ViewModel, IFavoriteChartFramePeriodViewModel
	{
		private readonly IChartFramePeriodContext _chartFramePeriodContext;
		private readonly IIsChartFramePeriodChangedToHeikinAshiService _isChartFramePeriodChangedToHeikinAshiService;
		private readonly IThreadSafeChartContext _threadSafeChartContext;

		public FavoriteChartFramePeriodViewModel(
			IThreadSafeChartContext threadSafeChartContext,
			ChartFramePeriod chartFramePeriod,
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			IIsChartFramePeriodChangedToHeikinAshiService isChartFramePeriodChangedToHeikinAshiService,
			IChartFramePeriodContext chartFramePeriodContext)
		{
			ChartFramePeriod = chartFramePeriod;
			_threadSafeChartContext = threadSafeChartContext;
			_isChartFramePeriodChangedToHeikinAshiService = isChartFramePeriodChangedToHeikinAshiService;
			_chartFramePeriodContext = chartFramePeriodContext;
			ClickCommand = mobileRelayCommandFactory.Create(ApplyChartFramePeriod);
			_chartFramePeriodContext.UpdatedInMainThread += OnChartFramePeriodContextUpdated;
		}

		public ChartFramePeriod ChartFramePeriod { get; }

		public IMobileCommand ClickCommand { get; }

		/// <summary>
		/// Nullable because the short name of a period may be null.
		/// </summary>
		public string? Title => ChartFramePeriod.ToShortName();

		/// <summary>
		/// Computed on each read, so it is right even between update notifications.
		/// </summary>
		public bool IsSelected => _chartFramePeriodContext.ChartFramePeriod == ChartFramePeriod;

		private void ApplyChartFramePeriod()
		{
			// The old period is captured before it is overwritten because the Heikin Ashi check
			// needs both the old and the new value.
			var oldChartFramePeriod = _chartFramePeriodContext.ChartFramePeriod;
			_chartFramePeriodContext.ChartFramePeriod = ChartFramePeriod;
			_threadSafeChartContext.SelectedSheetContext.SetValue(null);
			if (_isChartFramePeriodChangedToHeikinAshiService.IsChartFramePeriodChangedToHeikinAshi(
				oldChartFramePeriod, ChartFramePeriod))
			{
				// Runs only after the period and sheet changes above, so the plot type follows the
				// new period.
				_threadSafeChartContext.ChartPlotTypeContext.SetValue(ChartPlotType.Candle);
			}
		}

		private void OnChartFramePeriodContextUpdated()
		{
			RaisePropertyChanged(nameof(IsSelected));
		}

		public void Dispose()
		{
			_chartFramePeriodContext.UpdatedInMainThread -= OnChartFramePeriodContextUpdated;
			ClickCommand.Dispose();
		}
	}
}
