/*
 * Assembles the stop-loss view model for a market order. The entry price is not typed in but
 * derived from the symbol and trade side contexts through a market-order entry price source. The
 * validator is built from the same two contexts, so the view model, its validator and the entry
 * price follow the same symbol and side. Construction is handed to the shared create-order
 * stop-loss factory, which the pending-order variant also uses with a different entry price source
 * and validator.
 */
using Core.Container.Attributes;
using Core.Container.Attributes.Exported;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Base.StopLoss;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder
{
    /// <summary>
    /// Registered with the container under its interface, with the per-dependency instance kind.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IMarketOrderStopLossViewModelFactory))]
    public class MarketOrderStopLossViewModelFactory : IMarketOrderStopLossViewModelFactory
    {
        private readonly ICreateOrderStopLossViewModelFactory _createOrderStopLossViewModelFactory;
        private readonly ISymbolStopLossViewModelValidatorFactory _symbolStopLossViewModelValidatorFactory;

        public MarketOrderStopLossViewModelFactory(
            ICreateOrderStopLossViewModelFactory createOrderStopLossViewModelFactory,
            ISymbolStopLossViewModelValidatorFactory symbolStopLossViewModelValidatorFactory)
        {
            _createOrderStopLossViewModelFactory = createOrderStopLossViewModelFactory;
            _symbolStopLossViewModelValidatorFactory = symbolStopLossViewModelValidatorFactory;
        }

        /// <summary>
        /// The caller's contexts are passed through unchanged, so edits to size, side or stop loss
        /// made elsewhere reach the returned view model.
        /// </summary>
        public ISymbolStopLossViewModel Create(
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext,
            IStopLossContext stopLossContext)
        {
            // A market order has no entry price context, so the entry price comes from the symbol
            // and side contexts.
            var entryPriceValueSource = new MarketOrderEntryPriceValueSource(symbolContext, tradeSideContext);

            var viewModelValidator = _symbolStopLossViewModelValidatorFactory.CreateMarketOrderValidator(
                symbolContext, tradeSideContext);

            // The arguments here are in a different order from the take-profit factory's Create;
            // match by parameter type when editing.
            var viewModel = _createOrderStopLossViewModelFactory.Create(
                tradeSideContext,
                viewModelValidator,
                entryPriceValueSource,
                symbolContext,
                sizeContext,
                stopLossContext);

            return viewModel;
        }
    }
}
