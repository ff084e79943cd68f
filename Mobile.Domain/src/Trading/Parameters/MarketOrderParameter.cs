/*
 * Plain market order parameters: the base fields plus an optional tolerance check, which stays
 * null when unset and is appended to the base text form.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Trading.Parameters
{
    public class MarketOrderParameter: MarketOrderParameterBase
    {
        public MarketOrderParameter(string methodName, TradeSide tradeSide, ISymbol symbolModel, Size size, VwapCalculationMode vwapCalculationMode): base(methodName, tradeSide, symbolModel, size, vwapCalculationMode)
        {
        }

        public bool? CheckTolerance { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, CheckTolerance: {CheckTolerance}";
        }
    }
}
