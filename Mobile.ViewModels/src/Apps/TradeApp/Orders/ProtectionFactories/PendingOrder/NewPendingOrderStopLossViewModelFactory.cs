/*
 * Assembles the stop-loss view model for a new pending order, whose entry price is the one held by
 * the caller's entry price context rather than one derived from the market. The validator is built
 * from the symbol, side and entry price contexts. The entry price context is also wrapped in a
 * value source for the view model, so validation and display read the same price. Construction
 * then goes to the shared create-order stop-loss factory used by the market-order variant.
 */
using Core.Container.Attributes;
using Core.Container.Attributes.Exported;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Base.StopLoss;
using System;


namespace Mobile.ViewModels.Apps.TradeApp.Orders.ProtectionFactories.PendingOrder
{
    /// <summary>
    /// Uses the per-request-context instance kind, unlike the per-dependency market-order
    /// factories.
    /// </summary>
    [Export(InstanceKind.PerRequestContext, typeof(INewPendingOrderStopLossViewModelFactory))]
    public class NewPendingOrderStopLossViewModelFactory : INewPendingOrderStopLossViewModelFactory
    {
        private readonly ICreateOrderStopLossViewModelFactory _createOrderStopLossViewModelFactory;
        /// <summary>
        /// Held as Lazy, so the validator factory is not resolved until the first Create call reads
        /// Value.
        /// </summary>
        private readonly Lazy<ISymbolStopLossViewModelValidatorFactory> _symbolStopLossViewModelValidatorFactory;

        public NewPendingOrderStopLossViewModelFactory(
            ICreateOrderStopLossViewModelFactory createOrderStopLossViewModelFactory,
            Lazy<ISymbolStopLossViewModelValidatorFactory> symbolStopLossViewModelValidatorFactory)
        {
            _createOrderStopLossViewModelFactory = createOrderStopLossViewModelFactory;
            _symbolStopLossViewModelValidatorFactory = symbolStopLossViewModelValidatorFactory;
        }

        public ISymbolStopLossViewModel Create(
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext,
            IStopLossContext stopLossContext,
            IEntryPriceContext entryPriceContext)
        {
            // The entry price context is passed to the validator so stop-loss limits are checked
            // against the pending order's chosen price.
            var viewModelValidator =
                _symbolStopLossViewModelValidatorFactory.Value.CreateNewPendingOrderValidator(
                    symbolContext,
                    tradeSideContext,
                    entryPriceContext);

            // Built directly with new here, while the take-profit counterpart obtains its value
            // source from an injected factory.
            var entryPriceValueSource = new EntryPriceContextValueSource(entryPriceContext);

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
