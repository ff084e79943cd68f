/*
 * Builds ChartSymbolTradeSheetViewModel instances by joining per-screen arguments given at call
 * time with shared services injected once into the factory. It is exported as the default
 * IChartSymbolTradeSheetViewModelFactory, so callers depend only on the interface. The factory
 * keeps no reference to what it creates, so whoever calls Create must dispose the result.
 */
#nullable enable
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Core.Container.Attributes;
using Mobile.ViewModels.Symbols.Trade.TradeButtons;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.Domain.Context;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.ViewModels.Symbols.Watcher;
namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
	[Export(InstanceKind.Default, typeof(IChartSymbolTradeSheetViewModelFactory))]
	public class ChartSymbolTradeSheetViewModelFactory : IChartSymbolTradeSheetViewModelFactory
	{
		/// <summary>
		/// Held only to be forwarded to each new view model; the factory itself never calls these
		/// services.
		/// </summary>
		private readonly IHideKeyboardUIThreadService _hideKeyboardUIThreadService;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
		private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
		private readonly ISymbolTradeWithInfoViewModelFactory _symbolTradeWithInfoViewModelFactory;
		private readonly ITradeButtonEventSource _tradeButtonEventSource;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;

		public ChartSymbolTradeSheetViewModelFactory(IUIThreadDispatcher uiThreadDispatcher,
			IHideKeyboardUIThreadService hideKeyboardUIThreadService,
			ISymbolTradeWithInfoViewModelFactory symbolTradeWithInfoViewModelFactory,
			ISymbolContextWatcherFactory symbolContextWatcherFactory,
			ITradeButtonEventSource tradeButtonEventSource,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_uiThreadDispatcher = uiThreadDispatcher;
			_hideKeyboardUIThreadService = hideKeyboardUIThreadService;
			_symbolTradeWithInfoViewModelFactory = symbolTradeWithInfoViewModelFactory;
			_symbolContextWatcherFactory = symbolContextWatcherFactory;
			_tradeButtonEventSource = tradeButtonEventSource;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
		}

		/// <summary>
		/// The chart context, close service and symbol context differ per screen, so they are
		/// arguments, while the rest pass through unchanged. The new view model may activate its
		/// trade view model during construction if the chart already shows the quick-trade sheet.
		/// </summary>
		public IChartSymbolTradeSheetViewModel Create(
			IThreadSafeChartContext threadSafeChartContext,
			ICloseScreenService closeScreenService,
			ISymbolContext symbolContext)
		{
			return new ChartSymbolTradeSheetViewModel(
				threadSafeChartContext,
				closeScreenService,
				symbolContext,
				_uiThreadDispatcher,
				_hideKeyboardUIThreadService,
				_symbolTradeWithInfoViewModelFactory,
				_symbolContextWatcherFactory,
				_tradeButtonEventSource,
				_privateCancellationTokenFactory);
		}
	}
}
