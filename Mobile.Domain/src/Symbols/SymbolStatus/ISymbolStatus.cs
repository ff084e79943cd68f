using Mobile.Domain.Traders;

namespace Mobile.Domain.Symbols.SymbolStatus
{
    public interface ISymbolStatus
    {
        SymbolState SymbolState { get; }

        /// <summary>
        /// Market orders of either side can be created while the symbol is not disabled.
        /// </summary>
        bool IsMarketOrderCreationAllowed(TradeSide tradeSide) => !SymbolState.IsSymbolDisabled();

        bool IsMarketOrderCloseAllowed => !SymbolState.IsSymbolDisabled();

        bool IsPendingOrderModificationAllowed => !SymbolState.IsSymbolDisabled();

        bool IsPendingOrderCancelAllowed => !SymbolState.IsSymbolDisabled();

        /// <summary>The icon shown next to the symbol: a closed market while it is offline.</summary>
        SymbolStatusIcon SymbolStatusIcon => SymbolState.IsSymbolDisabled() ? SymbolStatusIcon.MarketClosedNow : SymbolStatusIcon.None;
    }
}
