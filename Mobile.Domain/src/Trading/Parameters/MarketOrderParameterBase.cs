/*
 * Common fields of market order requests. Method name, side, symbol, size and VWAP mode are fixed
 * at construction, while label, comment, relative stop loss and take-profit stay settable. The
 * text form lists everything except the VWAP mode, and shows the stop loss under the name
 * StopLossProtection.
 */
using Mobile.Domain.Protection;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;

namespace Mobile.Domain.Trading.Parameters
{
    public abstract class MarketOrderParameterBase
    {
        protected MarketOrderParameterBase(string methodName, TradeSide tradeSide, ISymbol symbolModel, Size size, VwapCalculationMode vwapCalculationMode)
        {
            MethodName = methodName;
            TradeSide = tradeSide;
            SymbolModel = symbolModel;
            Size = size;
            VwapCalculationMode = vwapCalculationMode;
        }

        public string MethodName { get; }
        public TradeSide TradeSide { get; }
        public ISymbol SymbolModel { get; }
        public Size Size { get; }
        public VwapCalculationMode VwapCalculationMode { get; }
        /// <summary>
        /// Settable after construction; a value left unset stays null and prints as empty in the
        /// text form.
        /// </summary>
        public string Label { get; set; }
        public string Comment { get; set; }
        public RelativeStopLoss StopLoss { get; set; }
        /// <summary>
        /// Null means no take-profit was given.
        /// </summary>
        public decimal? TakeProfitProtection { get; set; }

        public override string ToString()
        {
            return $"MethodName: {MethodName}, TradeSide: {TradeSide}, SymbolModel: {SymbolModel}, Size: {Size}, Label: {Label}, Comment: {Comment}, StopLossProtection: {StopLoss}, TakeProfitProtection: {TakeProfitProtection}";
        }
    }
}
