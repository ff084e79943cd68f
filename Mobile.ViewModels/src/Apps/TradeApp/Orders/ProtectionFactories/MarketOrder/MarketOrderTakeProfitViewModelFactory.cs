/*
 * Assembles the take-profit view model for a market order. It mirrors the market-order stop-loss
 * factory. The entry price comes from a market-order entry price source over the symbol and trade
 * side contexts, and a market-order validator is built from the same two contexts. Both are then
 * passed with the size and take-profit contexts to the shared create-order take-profit factory.
 * Because every piece shares the caller's contexts, a change of symbol or side reaches the entry
 * price, the validator and the view model together.
 */
using Core.Container.Attributes;
using Core.Container.Attributes.Exported;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Controls.Base.TakeProfit;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.MarketOrder
{
    [Export(InstanceKind.PerDependency, typeof(IMarketOrderTakeProfitViewModelFactory))]
    public class MarketOrderTakeProfitViewModelFactory : IMarketOrderTakeProfitViewModelFactory
    {
        private readonly ICreateOrderTakeProfitViewModelFactory _createOrderTakeProfitViewModelFactory;
        private readonly ISymbolTakeProfitViewModelValidatorFactory _symbolTakeProfitViewModelValidatorFactory;

        public MarketOrderTakeProfitViewModelFactory(
            ICreateOrderTakeProfitViewModelFactory createOrderTakeProfitViewModelFactory,
            ISymbolTakeProfitViewModelValidatorFactory symbolTakeProfitViewModelValidatorFactory)
        {
            _createOrderTakeProfitViewModelFactory = createOrderTakeProfitViewModelFactory;
            _symbolTakeProfitViewModelValidatorFactory = symbolTakeProfitViewModelValidatorFactory;
        }

        /// <summary>
        /// Parameter order differs from the stop-loss variant: symbol, side, take profit, then
        /// size.
        /// </summary>
        public ISymbolTakeProfitViewModel Create(ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext,
            ITakeProfitContext takeProfitContext,
            ISizeContext sizeContext)
        {
            // For a market order the entry price is derived from the symbol and side, not entered
            // by the user.
            var entryPriceContextValueSource = new MarketOrderEntryPriceValueSource(symbolContext,
                tradeSideContext);

            var symbolTakeProfitValidator =
                _symbolTakeProfitViewModelValidatorFactory.CreateValidatorForMarketOrder(symbolContext,
                    tradeSideContext);

            // The shared factory takes symbol and size before side here, unlike its stop-loss
            // counterpart, where the side comes first.
            var editableViewModel = _createOrderTakeProfitViewModelFactory.Create(symbolContext,
                sizeContext, tradeSideContext,
                takeProfitContext,
                symbolTakeProfitValidator,
                entryPriceContextValueSource);

            return editableViewModel;
        }
    }
}
