/*
 * Drives the quick-trade sheet of the full-screen chart. It activates the embedded symbol trade
 * view model while the chart's selected sheet is QuickTrade, and deactivates it for any other
 * value, including null. The constructor subscribes to sheet changes, tools-panel changes,
 * trade-button clicks and symbol-not-found notices, then checks the current sheet once. The sheet
 * closes itself by writing null to the selected sheet context. Dispose must be called to detach
 * every handler, cancel queued keyboard work and dispose the watcher and the inner view model.
 */
#nullable enable
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.ContextWatcher;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.TradeButtons;
using Mobile.ViewModels.Symbols.Watcher;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
	public class ChartSymbolTradeSheetViewModel : ViewModel, IChartSymbolTradeSheetViewModel
	{
		private readonly ICloseScreenService _closeScreenService;
		private readonly IHideKeyboardUIThreadService _hideKeyboardUIThreadService;
		private readonly IPrivateCancellationToken _privateCancellationToken;
		private readonly IRepositoryContextWatcher<Domain.Symbols.ISymbol> _symbolContextWatcher;
		private readonly IThreadSafeChartContext _threadSafeChartContext;
		private readonly ITradeButtonEventSource _tradeButtonEventSource;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;
		/// <summary>
		/// Guards Activate so the inner view model is activated at most once between deactivations;
		/// Deactivate resets it without checking it first.
		/// </summary>
		private bool _activated;

		public ChartSymbolTradeSheetViewModel(
			IThreadSafeChartContext threadSafeChartContext,
			ICloseScreenService closeScreenService,
			ISymbolContext symbolContext,
			IUIThreadDispatcher uiThreadDispatcher,
			IHideKeyboardUIThreadService hideKeyboardUIThreadService,
			ISymbolTradeWithInfoViewModelFactory symbolTradeWithInfoViewModelFactory,
			ISymbolContextWatcherFactory symbolContextWatcherFactory,
			ITradeButtonEventSource tradeButtonEventSource,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_closeScreenService = closeScreenService;
			_threadSafeChartContext = threadSafeChartContext;
			_uiThreadDispatcher = uiThreadDispatcher;
			_hideKeyboardUIThreadService = hideKeyboardUIThreadService;
			_tradeButtonEventSource = tradeButtonEventSource;
			_privateCancellationToken = privateCancellationTokenFactory.Create();
			_symbolContextWatcher = symbolContextWatcherFactory.Create(symbolContext);

			// The inner view model shares this chart context and symbol context, and its favorite
			// and status buttons are created disabled.
			SymbolTradeWithInfoViewModel = symbolTradeWithInfoViewModelFactory.Create(
				_threadSafeChartContext, symbolContext, FavoriteButtonStatus.Disabled, StatusButtonStatus.Disabled, "chartQT");

			_symbolContextWatcher.ItemNotFound += OnSymbolNotFound;
			_tradeButtonEventSource.TradeButtonClicked += OnTradeButtonClicked;
			_threadSafeChartContext.SelectedSheetContext.ChangedInMainThread += OnSelectedSheetContextChanged;
			_threadSafeChartContext.SelectedToolsPanelContext.ChangedInMainThread += OnSelectedToolsPanelContextChanged;
			// The current sheet is checked once here because the handlers above react only when a
			// change is raised; without this, a chart already showing QuickTrade would leave the
			// trade view model inactive.
			ActivateSymbolTradeIfRequired();
		}

		public ISymbolTradeWithInfoViewModel SymbolTradeWithInfoViewModel { get; }

		/// <summary>
		/// Opening a tools panel while the quick-trade sheet is shown closes the sheet. Nothing
		/// happens if another sheet is shown or the panel changed to None.
		/// </summary>
		private void OnSelectedToolsPanelContextChanged()
		{
			if (_threadSafeChartContext.SelectedSheetContext.MainThreadValue != ChartSheetKind.QuickTrade)
				return;

			if (_threadSafeChartContext.SelectedToolsPanelContext.MainThreadValue == SelectedToolsPanel.None)
				return;

			_threadSafeChartContext.SelectedSheetContext.SetValue(null);
		}

		private void OnSelectedSheetContextChanged()
		{
			if (_threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.QuickTrade)
			{
				Activate();
			}
			else
			{
				Deactivate();
			}
		}

		private void ActivateSymbolTradeIfRequired()
		{
			if (_threadSafeChartContext.SelectedSheetContext.MainThreadValue == ChartSheetKind.QuickTrade)
			{
				Activate();
			}
		}

		/// <summary>
		/// Idempotent: a second call while already active does not activate the inner view model
		/// again.
		/// </summary>
		public void Activate()
		{
			if (_activated)
				return;

			SymbolTradeWithInfoViewModel.Activate();
			_activated = true;
		}

		/// <summary>
		/// Not guarded, so the inner Deactivate runs on every non-QuickTrade change, for example
		/// when switching between two other sheets.
		/// </summary>
		public void Deactivate()
		{
			SymbolTradeWithInfoViewModel.Deactivate();
			_activated = false;
		}

		/// <summary>
		/// A trade click closes the sheet and queues keyboard hiding on the UI thread. The private
		/// token's public side lets Dispose cancel that call if it has not run yet.
		/// </summary>
		private void OnTradeButtonClicked()
		{
			_threadSafeChartContext.SelectedSheetContext.SetValue(null);
			_uiThreadDispatcher.ExecuteAsync(_hideKeyboardUIThreadService.HideKeyboard, DispatcherPriority.Normal, _privateCancellationToken.PublicToken);
		}

		/// <summary>
		/// If the watched symbol can no longer be found, the whole screen closes rather than only
		/// the sheet.
		/// </summary>
		private void OnSymbolNotFound()
		{
			_closeScreenService.Close();
		}

		/// <summary>
		/// Handlers are removed first so none runs against objects disposed below; the token is
		/// then cancelled, and the watcher and inner view model created in the constructor are
		/// disposed.
		/// </summary>
		public void Dispose()
		{
			_tradeButtonEventSource.TradeButtonClicked -= OnTradeButtonClicked;
			_threadSafeChartContext.SelectedSheetContext.ChangedInMainThread -= OnSelectedSheetContextChanged;
			_threadSafeChartContext.SelectedToolsPanelContext.ChangedInMainThread -= OnSelectedToolsPanelContextChanged;
			_symbolContextWatcher.ItemNotFound -= OnSymbolNotFound;
			_privateCancellationToken.Cancel();
			_symbolContextWatcher.Dispose();
			SymbolTradeWithInfoViewModel.Dispose();
		}
	}
}
