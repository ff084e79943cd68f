/*
 * Market order parameters for reversing a given position. They hold the base fields plus that
 * position and an optional tolerance check, and append both to the base text form.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Trading.Parameters
{
    public class ReverseMarketOrderParameter : MarketOrderParameterBase
    {
        public ReverseMarketOrderParameter(string methodName, TradeSide tradeSide, ISymbol symbolModel, Size size, IPosition position, VwapCalculationMode vwapCalculationMode): base(methodName, tradeSide, symbolModel, size, vwapCalculationMode)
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
