/*
 * Market order parameters tied to an existing position. They add that position and an optional
 * tolerance check to the base fields, and the text form appends both after the base text. No
 * equality override is defined, so instances compare by reference.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Trading.Parameters
{
    public class DoubleMarketOrderParameter: MarketOrderParameterBase
    {
        public DoubleMarketOrderParameter(string methodName, TradeSide tradeSide, ISymbol symbolModel, Size size, IPosition position, VwapCalculationMode vwapCalculationMode): base(methodName, tradeSide, symbolModel, size, vwapCalculationMode)
        {
            Position = position;
        }

        public IPosition Position { get; }
        public bool? CheckTolerance { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, CheckTolerance: {CheckTolerance}, Position: {Position}";
        }
    }
}
