/*
 * Decides whether a closed deal falls inside the date range stored for the current symbol, and
 * raises Changed whenever that answer may differ. Changed fires when the symbol context changes
 * value, when the period changes for this symbol, and when the date range service's readiness
 * changes or it asks for recalculation. Only the date range is checked, and the sort settings play
 * no part.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Deals;
using Mobile.Domain.Trade.History;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
	public class SymbolHistoryFilterForTotal : ISymbolHistoryFilter
	{
		private readonly IHistoryFilterDateRangeService _historyFilterDateRangeService;
		private readonly IHistoryFilterSettingsStorage _historyFilterSettingsStorage;
		protected readonly ISymbolContext SymbolContext;

		public SymbolHistoryFilterForTotal(ISymbolContext symbolContext,
			IHistoryFilterSettingsStorage historyFilterSettingsStorage, IHistoryFilterDateRangeService historyFilterDateRangeService)
		{
			SymbolContext = symbolContext;
			SymbolContext.ValueChanged += RaiseChanged;
			_historyFilterSettingsStorage = historyFilterSettingsStorage;
			_historyFilterDateRangeService = historyFilterDateRangeService;
			_historyFilterSettingsStorage.PeriodChangedForSymbol += OnSortingChangedForSymbol;
			_historyFilterDateRangeService.IsReadyChanged += RaiseChanged;
			_historyFilterDateRangeService.RecalculationRequired += RaiseChanged;
		}

		public virtual bool MatchesTheFilter(IClosingLightDeal item)
		{
			// Until the date range service is ready, every deal is rejected. Totals stay empty
			// until IsReadyChanged prompts listeners to evaluate again.
			if (!_historyFilterDateRangeService.IsReady) return false;
			// Settings are looked up by the symbol's current name on every call and are never
			// cached, so a period change takes effect on the next evaluation.
			var settings = _historyFilterSettingsStorage.GetCurrentSettingsForSymbol(SymbolContext.Value.Name);
			return _historyFilterDateRangeService.IsWithinRange(settings, item.ExecutionTimeUtc);
		}

		public event Action Changed;

		/// <summary>
		/// This handler is subscribed to PeriodChangedForSymbol and ignores changes reported for
		/// any other symbol name.
		/// </summary>
		private void OnSortingChangedForSymbol(string symbolName)
		{
			if (symbolName != SymbolContext.Value.Name) return;

			RaiseChanged();
		}

		private void RaiseChanged()
		{
			Changed.Raise();
		}

		/// <summary>
		/// All four subscriptions made in the constructor are removed here. Handlers attached to
		/// Changed are left in place.
		/// </summary>
		public void Dispose()
		{
			_historyFilterSettingsStorage.PeriodChangedForSymbol -= OnSortingChangedForSymbol;
			SymbolContext.ValueChanged -= RaiseChanged;
			_historyFilterDateRangeService.IsReadyChanged -= RaiseChanged;
			_historyFilterDateRangeService.RecalculationRequired -= RaiseChanged;
		}
	}
}
