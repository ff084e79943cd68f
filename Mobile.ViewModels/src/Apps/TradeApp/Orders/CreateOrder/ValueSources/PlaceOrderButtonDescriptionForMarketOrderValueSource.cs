/*
 * Supplies the market price to the shared button description. It also refreshes the text on every
 * quote change, in addition to the symbol, size and side changes the base already follows.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources
{
    /// <summary>
    /// The price is the current market entry price of the side (ask for buy, bid for sell).
    /// </summary>
    public sealed class PlaceOrderButtonDescriptionForMarketOrderValueSource : PlaceOrderButtonDescriptionValueSourceBase,
        IPlaceOrderButtonDescriptionForMarketOrderValueSource
    {
        public PlaceOrderButtonDescriptionForMarketOrderValueSource(ISymbolContext symbolContext, ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext, ISizeFormatter sizeFormatter,
            ITradeSideLocalizationService tradeSideLocalizationService)
            : base(symbolContext, sizeContext, tradeSideContext, sizeFormatter, tradeSideLocalizationService)
        {
            SymbolContext.QuotesChanged += OnQuotesChanged;
        }

        /// <summary>
        /// The base calls this only after its null check on the symbol, so SymbolContext.Value is
        /// non-null here.
        /// </summary>
        protected override decimal? GetPrice() => SymbolContext.Value.GetMarketOrderEntryPrice(TradeSide);

        /// <summary>
        /// The quote type is ignored: a change of any quote invalidates, because the side decides
        /// which price is shown.
        /// </summary>
        private void OnQuotesChanged(QuoteType quoteType) => Invalidate();

        public override void Dispose()
        {
            // The own subscription is removed before the base removes its subscriptions.
            SymbolContext.QuotesChanged -= OnQuotesChanged;
            base.Dispose();
        }
    }
}
