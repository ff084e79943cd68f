/*
 * Backs the chart sheet for a selected target of this kind. It builds the action sheet content and
 * activates it only while the chart's selected sheet is the target action sheet. The screen closes
 * when the watched symbol can no longer be found. Acting as the trade listener, it hides the sheet
 * once a trade is placed. Dispose detaches every handler and clears the selected target in the
 * shared service.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Instrumentation.ContextWatcher;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Symbols.Watcher;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet
{
	public sealed class TradingCentralChartTargetSheetViewModel :
		ViewModel,
		ITradingCentralChartTargetSheetViewModel,
		ITargetTradeListener
	{
		private readonly ICloseScreenService _closeScreenService;
		private readonly ISelectedTargetService<ITradingCentralTarget> _selectedTargetService;
		private readonly IRepositoryContextWatcher<ISymbol> _symbolContextWatcher;
		private readonly IThreadSafeChartContext _threadSafeChartContext;

		public TradingCentralChartTargetSheetViewModel(
			IThreadSafeChartContext threadSafeChartContext,
			ICloseScreenService closeScreenService,
			ISymbolContext symbolContext,
			ISymbolContextWatcherFactory symbolContextWatcherFactory,
			ISelectedTargetService<ITradingCentralTarget> selectedTargetService,
			ITradingCentralTargetActionSheetContentViewModelFactory targetActionSheetContentViewModelFactory)
		{
			_closeScreenService = closeScreenService;
			_threadSafeChartContext = threadSafeChartContext;
			_selectedTargetService = selectedTargetService;

			// The watcher is owned here and disposed in Dispose; a missing symbol closes the whole
			// screen.
			_symbolContextWatcher = symbolContextWatcherFactory.Create(symbolContext);
			_symbolContextWatcher.ItemNotFound += OnSymbolNotFound;

			// Passing this instance as the listener routes completed trades back to OnTrade.
			TargetActionSheetContentViewModel = targetActionSheetContentViewModelFactory.Create(
				symbolContext,
				_selectedTargetService,
				this
			);

			// Sheet changes are handled on the main thread, where MainThreadValue is read.
			_threadSafeChartContext.SelectedSheetContext.ChangedInMainThread += OnSelectedSheetChanged;
		}

		/// <summary>
		/// Clearing the selected sheet hides it, and the trade view model is deactivated straight
		/// away.
		/// </summary>
		public void OnTrade()
		{
			_threadSafeChartContext.SelectedSheetContext.SetValue(null);
			TargetActionSheetContentViewModel.Deactivate();
		}

		public ITradingCentralTargetActionSheetContentViewModel TargetActionSheetContentViewModel { get; }

		/// <summary>
		/// Any sheet kind other than the target action sheet, including none, deactivates the
		/// content.
		/// </summary>
		private void OnSelectedSheetChanged()
		{
			var sheetKind = _threadSafeChartContext.SelectedSheetContext.MainThreadValue;

			if (sheetKind == ChartSheetKind.TradingCentralTargetActionSheet)
			{
				TargetActionSheetContentViewModel.Activate();
			}
			else
			{
				TargetActionSheetContentViewModel.Deactivate();
			}
		}

		private void OnSymbolNotFound()
		{
			_closeScreenService.Close();
		}

		public void Dispose()
		{
			_threadSafeChartContext.SelectedSheetContext.ChangedInMainThread -= OnSelectedSheetChanged;
			_symbolContextWatcher.ItemNotFound -= OnSymbolNotFound;
			// Deselecting the target keeps the shared selection service from pointing at a target
			// whose sheet no longer exists.
			_selectedTargetService.Select(null);
			_symbolContextWatcher.Dispose();
			TargetActionSheetContentViewModel?.Dispose();
		}
	}
}
