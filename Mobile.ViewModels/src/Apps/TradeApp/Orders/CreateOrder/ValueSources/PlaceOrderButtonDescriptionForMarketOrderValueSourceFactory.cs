/*
 * Creates market order button description sources. It injects the shared size formatter and side
 * localization service, so callers pass only the per-ticket contexts. Each call returns a new
 * instance, which subscribes to those contexts until it is disposed.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ValueSources
{
    [Export(typeof(IPlaceOrderButtonDescriptionForMarketOrderValueSourceFactory))]
    public sealed class PlaceOrderButtonDescriptionForMarketOrderValueSourceFactory : IPlaceOrderButtonDescriptionForMarketOrderValueSourceFactory
    {
        private readonly ISizeFormatter _sizeFormatter;
        private readonly ITradeSideLocalizationService _tradeSideLocalizationService;

        public PlaceOrderButtonDescriptionForMarketOrderValueSourceFactory(ISizeFormatter sizeFormatter,
            ITradeSideLocalizationService tradeSideLocalizationService)
        {
            _sizeFormatter = sizeFormatter;
            _tradeSideLocalizationService = tradeSideLocalizationService;
        }

        public IPlaceOrderButtonDescriptionForMarketOrderValueSource Create(ISymbolContext symbolContext, ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext)
        {
            // Contexts are passed through unchanged; the new source subscribes to them in its
            // constructor.
            return new PlaceOrderButtonDescriptionForMarketOrderValueSource(symbolContext, sizeContext, tradeSideContext,
                _sizeFormatter, _tradeSideLocalizationService);
        }
    }
}
