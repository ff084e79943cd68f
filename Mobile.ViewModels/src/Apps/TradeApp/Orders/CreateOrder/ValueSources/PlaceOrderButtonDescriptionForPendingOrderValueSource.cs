/*
 * Supplies the pending order's entered price to the shared button description and refreshes the
 * text whenever that price changes. Quote changes are not followed here.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources
{
    /// <summary>
    /// The price is the entry price entered on the ticket.
    /// </summary>
    public sealed class PlaceOrderButtonDescriptionForPendingOrderValueSource : PlaceOrderButtonDescriptionValueSourceBase,
        IPlaceOrderButtonDescriptionForPendingOrderValueSource
    {
        private readonly IEntryPriceContext _entryPriceContext;

        public PlaceOrderButtonDescriptionForPendingOrderValueSource(ISymbolContext symbolContext, ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext, ISizeFormatter sizeFormatter,
            ITradeSideLocalizationService tradeSideLocalizationService)
            : base(symbolContext, sizeContext, tradeSideContext, sizeFormatter, tradeSideLocalizationService)
        {
            _entryPriceContext = entryPriceContext;
            // Without this subscription, editing the entry price would leave the button text
            // showing the old price.
            _entryPriceContext.ValueChanged += Invalidate;
        }

        /// <summary>
        /// A null EntryPrice gives a null price, so the base shows side and size only.
        /// </summary>
        protected override decimal? GetPrice() => _entryPriceContext.Value?.Value;

        public override void Dispose()
        {
            _entryPriceContext.ValueChanged -= Invalidate;
            base.Dispose();
        }
    }
}
