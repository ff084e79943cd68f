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
    /// <summary>
    /// Limit for a stop-loss on a pending order, measured from the entered entry price instead of
    /// the market price.
    /// </summary>
    public class StopLossPendingOrderPriceLimitValueSource 
        : ValueSourcePerDependency<decimal>, IPriceLimitValueSource
    {
        private readonly IEntryPriceContext _entryPriceContext;
        private readonly IValueSourcePerDependency<decimal?> _priceDistanceValueSource;
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        protected override decimal CalculateValue()
        {
            // The entry price stays null when none is set, and it is rounded to a quote with the
            // symbol's digits.
            var entryPrice = _entryPriceContext.Value.Value?.ToQuote(_symbolContext.Value.DigitsInfo);
            // A missing entry price goes in as 0, and a null result becomes 0.
            return StaticPriceCalculationService.CalculatePrice(
                _priceDistanceValueSource.Value, _tradeSideContext.Value, 
                _symbolContext.Value.DigitsInfo, entryPrice?.Value ?? default) ?? default;
        }
    }
}
