/*
 * Produces a decimal price limit from the price distance, the trade side, the symbol's digit info
 * and the stop-loss base price that the symbol reports for that side. Changes to the symbol value,
 * symbol updates, any quote, the trade side or the distance source all call the base Invalidate.
 * CalculateValue then rebuilds the value from the current inputs.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.Domain.ValueSources;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Controls.Protections.PriceLimitValueSource
{
    public class GuaranteedStopLossMarketOrderPriceLimitValueSource 
        : ValueSourcePerDependency<decimal>, IPriceLimitValueSource
    {
        private readonly IValueSourcePerDependency<decimal?> _priceDistanceValueSource;
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        public GuaranteedStopLossMarketOrderPriceLimitValueSource(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IValueSourcePerDependency<decimal?> priceDistanceValueSource)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _priceDistanceValueSource = priceDistanceValueSource;

            _symbolContext.ValueChanged += Invalidate;
            _symbolContext.Updated += Invalidate;
            _symbolContext.QuotesChanged += OnQuotesChanged;
            _tradeSideContext.ValueChanged += Invalidate;
            _priceDistanceValueSource.Invalidated += Invalidate;
        }

        /// <summary>
        /// The quote type is ignored. Any quote change invalidates the value, because the stop-loss
        /// base price is read from the symbol.
        /// </summary>
        void OnQuotesChanged(QuoteType quoteType)
        {
            Invalidate();
        }

        /// <summary>Also disposes the distance source, which this source owns.</summary>
        public override void Dispose()
        {
            // Each subscription made in the constructor is removed here one for one, before the
            // owned distance source and the base are disposed.
            _symbolContext.ValueChanged -= Invalidate;
            _symbolContext.Updated -= Invalidate;
            _symbolContext.QuotesChanged -= OnQuotesChanged;
            _tradeSideContext.ValueChanged -= Invalidate;
            _priceDistanceValueSource.Invalidated -= Invalidate;
            _priceDistanceValueSource.Dispose();
            base.Dispose();
        }

        protected override decimal CalculateValue()
        {
            var tradeSide = _tradeSideContext.Value;
            var symbol = _symbolContext.Value;
            // A missing base price is passed to CalculatePrice as 0, and a null result from
            // CalculatePrice is returned as 0.
            var stopLossBasePrice = symbol.GetStopLossBasePrice(tradeSide);
            return StaticPriceCalculationService.CalculatePrice(
                _priceDistanceValueSource.Value, tradeSide, symbol.DigitsInfo, stopLossBasePrice?.Value ?? default) ?? default;
        }
    }
}
