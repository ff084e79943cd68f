using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Symbols
{
    public static class SymbolQuoteExtensions
    {
        public static bool HasQuotes(this ISymbol symbol)
        {
            return symbol.Bid.HasValue && symbol.Ask.HasValue;
        }

        /// <summary>
        /// The quote a protection of a position of the given side closes at: a buy position is closed by
        /// selling at the bid, a sell position by buying at the ask.
        /// </summary>
        public static Quote? GetStopLossBasePrice(this ISymbol symbol, TradeSide tradeSide)
        {
            return tradeSide == TradeSide.Buy ? symbol.Bid : symbol.Ask;
        }

        public static Quote? GetTakeProfitBasePrice(this ISymbol symbol, TradeSide tradeSide)
        {
            return tradeSide == TradeSide.Buy ? symbol.Bid : symbol.Ask;
        }
    }
}
