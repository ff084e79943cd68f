/*
 * Narrows the for-total filter to deals on the current context's symbol. A deal with a different
 * symbol name is rejected first, and only deals on that symbol go on to the base rules.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Deals;
using Mobile.Domain.Trade.History;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public sealed class SymbolHistoryFilter : SymbolHistoryFilterForTotal
    {
        public SymbolHistoryFilter(ISymbolContext symbolContext, IHistoryFilterSettingsStorage historyFilterSettingsStorage, IHistoryFilterDateRangeService historyFilterDateRangeService) : base(symbolContext, historyFilterSettingsStorage, historyFilterDateRangeService)
        {
        }
        
        public override bool MatchesTheFilter(IClosingLightDeal item)
        {
            // The names are compared with !=, which is an ordinal, case-sensitive string
            // comparison.
            if (item.Symbol.Name != SymbolContext.Value.Name)
            {
                return false;
            }

            return base.MatchesTheFilter(item);
        }
    }
}
