/*
 * Builds the history filters for one symbol from a single symbol context, settings storage and
 * date range service. Create returns a SymbolHistoryFilter and CreateForTotal returns a
 * SymbolHistoryFilterForTotal. Each call gives a new instance. The total filter subscribes to
 * events in its constructor, so each one returned needs its own Dispose.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trade.History;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
	public class SymbolHistoryFilterFactory : IHistoryFilterFactory
	{
		private readonly IHistoryFilterDateRangeService _historyFilterDateRangeService;
		private readonly IHistoryFilterSettingsStorage _historyFilterSettingsStorage;
		private readonly ISymbolContext _symbolContext;

		public SymbolHistoryFilterFactory(ISymbolContext symbolContext,
			IHistoryFilterSettingsStorage historyFilterSettingsStorage,
			IHistoryFilterDateRangeService historyFilterDateRangeService)
		{
			_symbolContext = symbolContext;
			_historyFilterSettingsStorage = historyFilterSettingsStorage;
			_historyFilterDateRangeService = historyFilterDateRangeService;
		}

		public IHistoryFilter Create()
		{
			return new SymbolHistoryFilter(_symbolContext, _historyFilterSettingsStorage, _historyFilterDateRangeService);
		}

		public IHistoryFilter CreateForTotal()
		{
			return new SymbolHistoryFilterForTotal(_symbolContext, _historyFilterSettingsStorage, _historyFilterDateRangeService);
		}
	}
}
