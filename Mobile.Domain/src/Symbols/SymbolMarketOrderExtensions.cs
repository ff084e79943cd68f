using Mobile.Domain.Traders;

namespace Mobile.Domain.Symbols
{
    public static class SymbolMarketOrderExtensions
    {
        /// <summary>
        /// A buy opens at the ask and a sell at the bid; null without a side or a quote.
        /// </summary>
        public static decimal? GetMarketOrderEntryPrice(this ISymbol symbol, TradeSide? tradeSide)
        {
            if (!tradeSide.HasValue)
                return null;

            var quote = tradeSide.Value == TradeSide.Buy ? symbol.Ask : symbol.Bid;
            return quote?.Value;
        }

        /// <summary>
        /// The price a market range order's slippage is measured from: the entry price of the side,
        /// 0 without a quote.
        /// </summary>
        public static decimal GetBaseSlippagePrice(this ISymbol symbol, TradeSide tradeSide)
        {
            return symbol.GetMarketOrderEntryPrice(tradeSide) ?? 0m;
        }
    }
}
