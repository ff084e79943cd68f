/*
 * Produces a decimal price limit for a pending order from the price distance, the trade side, the
 * symbol's digit info and the entry price converted to a quote with those digits. The base is the
 * entry price, not a live quote, so quote changes are not watched. Changes to the symbol value,
 * symbol updates, the trade side, the entry price or the distance call the base Invalidate, and
 * CalculateValue computes the new value from the current inputs.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Protection;
using Mobile.Domain.ValueSources;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;

namespace Mobile.ViewModels.Controls.Protections.PriceLimitValueSource
{
    public class GuaranteedStopLossPendingOrderPriceLimitValueSource 
        : ValueSourcePerDependency<decimal>, IPriceLimitValueSource
    {
        private readonly IEntryPriceContext _entryPriceContext;
        private readonly IValueSourcePerDependency<decimal?> _priceDistanceValueSource;
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        public GuaranteedStopLossPendingOrderPriceLimitValueSource(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext,
            IValueSourcePerDependency<decimal?> priceDistanceValueSource)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _entryPriceContext = entryPriceContext;
            _priceDistanceValueSource = priceDistanceValueSource;

            _symbolContext.ValueChanged += Invalidate;
            _symbolContext.Updated += Invalidate;
            _tradeSideContext.ValueChanged += Invalidate;
            _entryPriceContext.ValueChanged += Invalidate;
            _priceDistanceValueSource.Invalidated += Invalidate;
        }

        /// <summary>Also disposes the distance source, which this source owns.</summary>
        public override void Dispose()
        {
            // Every handler added in the constructor is removed here before the owned distance
            // source is disposed. Adding a dependency means adding its removal here as well.
            _symbolContext.ValueChanged -= Invalidate;
            _symbolContext.Updated -= Invalidate;
            _tradeSideContext.ValueChanged -= Invalidate;
            _entryPriceContext.ValueChanged -= Invalidate;
            _priceDistanceValueSource.Invalidated -= Invalidate;
            _priceDistanceValueSource.Dispose();
            base.Dispose();
        }

        protected override decimal CalculateValue()
        {
            // With no entry price set, entryPrice is null and 0 is passed as the base. A null
            // CalculatePrice result is returned as 0.
            var entryPrice = _entryPriceContext.Value.Value?.ToQuote(_symbolContext.Value.DigitsInfo);
            return StaticPriceCalculationService.CalculatePrice(
                _priceDistanceValueSource.Value, 
                _tradeSideContext.Value, 
                _symbolContext.Value.DigitsInfo, entryPrice?.Value ?? default) ?? default;
        }
    }
}
