/*
 * Market order parameters limited to a price range, given as a base price and a slippage in pips
 * that are both fixed at construction and appended to the base text.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Trading.Parameters
{
    public class MarketRangeOrderParameter : MarketOrderParameterBase
    {
        public MarketRangeOrderParameter(string methodName, TradeSide tradeSide, ISymbol symbolModel, Size size, decimal baseSlippagePrice, decimal slippageInPips, VwapCalculationMode vwapCalculationMode) : base(methodName, tradeSide, symbolModel, size, vwapCalculationMode)
        {
            BaseSlippagePrice = baseSlippagePrice;
            SlippageInPips = slippageInPips;
        }

        public decimal BaseSlippagePrice { get; }
        public decimal SlippageInPips { get; }
        /// <summary>
        /// Settable after construction and, unlike the slippage values, not included in the text
        /// form.
        /// </summary>
        public IPosition Position { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, BaseSlippagePrice: {BaseSlippagePrice}, SlippageInPips: {SlippageInPips}";
        }
    }
}
