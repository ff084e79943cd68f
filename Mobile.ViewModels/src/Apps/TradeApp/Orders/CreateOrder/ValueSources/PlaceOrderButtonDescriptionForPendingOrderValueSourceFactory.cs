/*
 * Creates pending order button description sources. It injects the shared size formatter and side
 * localization service, so callers pass only the per-ticket contexts, including the entry price
 * context. Each call returns a new instance, which subscribes to those contexts until it is
 * disposed.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources
{
    [Export(typeof(IPlaceOrderButtonDescriptionForPendingOrderValueSourceFactory))]
    public sealed class PlaceOrderButtonDescriptionForPendingOrderValueSourceFactory : IPlaceOrderButtonDescriptionForPendingOrderValueSourceFactory
    {
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ITradeSideLocalizationService _tradeSideLocalizationService;

        public PlaceOrderButtonDescriptionForPendingOrderValueSourceFactory(ISizeFormatter sizeFormatter,
            ITradeSideLocalizationService tradeSideLocalizationService)
        {
            _sizeFormatter = sizeFormatter;
            _tradeSideLocalizationService = tradeSideLocalizationService;
        }

        public IPlaceOrderButtonDescriptionForPendingOrderValueSource Create(ISymbolContext symbolContext, ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext)
        {
            // The entry price context is passed through, and the new source subscribes to its
            // ValueChanged.
            return new PlaceOrderButtonDescriptionForPendingOrderValueSource(symbolContext, sizeContext, tradeSideContext,
                entryPriceContext, _sizeFormatter, _tradeSideLocalizationService);
        }
    }
}
