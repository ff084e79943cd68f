/*
 * Builds target sheet view models for a chart. The watcher factory, the selected-target service
 * and the content factory are injected once and shared by every sheet. The chart context,
 * close-screen service and symbol context are supplied on each call.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Symbols.Watcher;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
	[Export(Scope.Chart, typeof(ITradingCentralChartTargetSheetViewModelFactory))]
	public class TradingCentralChartTargetSheetViewModelFactory : ITradingCentralChartTargetSheetViewModelFactory
	{
		private readonly ISelectedTargetService<ITradingCentralTarget> _selectedTargetService;
		private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
		private readonly ITradingCentralTargetActionSheetContentViewModelFactory _targetActionSheetContentViewModelFactory;

		public TradingCentralChartTargetSheetViewModelFactory(
			ISymbolContextWatcherFactory symbolContextWatcherFactory,
			ISelectedTargetService<ITradingCentralTarget> selectedTargetService,
			ITradingCentralTargetActionSheetContentViewModelFactory targetActionSheetContentViewModelFactory)
		{
			_symbolContextWatcherFactory = symbolContextWatcherFactory;
			_selectedTargetService = selectedTargetService;
			_targetActionSheetContentViewModelFactory = targetActionSheetContentViewModelFactory;
		}

		/// <summary>
		/// Returns a new view model on every call; it subscribes to the chart context during
		/// construction, so each instance must be disposed to detach from it.
		/// </summary>
		public ITradingCentralChartTargetSheetViewModel Create(
			IThreadSafeChartContext threadSafeChartContext,
			ICloseScreenService closeScreenService,
			ISymbolContext symbolContext)
			=> new TradingCentralChartTargetSheetViewModel(
				threadSafeChartContext,
				closeScreenService,
				symbolContext,
				_symbolContextWatcherFactory,
				_selectedTargetService,
				_targetActionSheetContentViewModelFactory
			);
	}
}
