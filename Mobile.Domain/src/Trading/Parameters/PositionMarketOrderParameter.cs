/*
 * Market order parameters for a given position. They hold the base fields plus that position and
 * an optional tolerance check, and append both to the base text form.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Trading.Parameters
{
    public class PositionMarketOrderParameter: MarketOrderParameterBase
    {
        public PositionMarketOrderParameter(string methodName, TradeSide tradeSide, ISymbol symbol, Size size, IPosition position, VwapCalculationMode vwapCalculationMode): base(methodName, tradeSide, symbol, size, vwapCalculationMode)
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
