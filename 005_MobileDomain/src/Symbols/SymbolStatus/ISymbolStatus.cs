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
    }
}
