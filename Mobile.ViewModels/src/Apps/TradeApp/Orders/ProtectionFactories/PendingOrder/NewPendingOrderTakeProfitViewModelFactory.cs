/*
 * Assembles the take-profit view model for a new pending order. The pending order's entry price
 * context is turned into a value source through an injected factory. The same context is given to
 * the pending-order validator, so both read the price the user set. The symbol, size, side and
 * take-profit contexts are passed unchanged to the shared create-order take-profit factory
 * together with the validator and the value source. The market-order variant differs only in
 * deriving its entry price from the symbol and side and in using the market-order validator.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Attributes.Exported;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Controls.Base.TakeProfit;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder
{
    [Export(InstanceKind.PerRequestContext, typeof(INewPendingOrderTakeProfitViewModelFactory))]
    public class NewPendingOrderTakeProfitViewModelFactory : INewPendingOrderTakeProfitViewModelFactory
    {
        private readonly ICreateOrderTakeProfitViewModelFactory _createOrderTakeProfitViewModelFactory;
        /// <summary>
        /// Injected factory that turns an entry price context into its value source; the stop-loss
        /// counterpart calls a constructor instead.
        /// </summary>
        private readonly IFactory<IEntryPriceContext, IEntryPriceContextValueSource> _entryPriceContextValueSourceFactory;
        private readonly ISymbolTakeProfitViewModelValidatorFactory _symbolTakeProfitViewModelValidatorFactory;

        public NewPendingOrderTakeProfitViewModelFactory(
            ICreateOrderTakeProfitViewModelFactory createOrderTakeProfitViewModelFactory,
            ISymbolTakeProfitViewModelValidatorFactory symbolTakeProfitViewModelValidatorFactory,
            IFactory<IEntryPriceContext, IEntryPriceContextValueSource> entryPriceContextValueSourceFactory)
        {
            _createOrderTakeProfitViewModelFactory = createOrderTakeProfitViewModelFactory;
            _symbolTakeProfitViewModelValidatorFactory = symbolTakeProfitViewModelValidatorFactory;
            _entryPriceContextValueSourceFactory = entryPriceContextValueSourceFactory;
        }

        /// <summary>
        /// Each call builds a fresh value source and validator, so view models created from
        /// different entry price contexts share neither.
        /// </summary>
        public ISymbolTakeProfitViewModel Create(
            ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext,
            ISizeContext sizeContext,
            ITakeProfitContext takeProfitContext)
        {
            var entryPriceContextValueSource = _entryPriceContextValueSourceFactory.Create(entryPriceContext);

            // Unlike the market-order validator, this one also receives the entry price context,
            // so it can check the take profit against the pending price.
            var symbolTakeProfitValidator =
                _symbolTakeProfitViewModelValidatorFactory.CreateValidatorForPendingOrder(symbolContext,
                    tradeSideContext,
                    entryPriceContext);

            var editableViewModel =
                _createOrderTakeProfitViewModelFactory.Create(symbolContext,
                    sizeContext,
                    tradeSideContext,
                    takeProfitContext,
                    symbolTakeProfitValidator,
                    entryPriceContextValueSource);

            return editableViewModel;
        }
    }
}
