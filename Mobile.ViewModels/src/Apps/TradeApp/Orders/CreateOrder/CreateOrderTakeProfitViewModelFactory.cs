/*
 * Builds take profit editors for the new-order ticket. Five services are taken once and shared by
 * every editor. Each Create call adds the six per-order arguments and returns a new
 * CreateOrderTakeProfitViewModel. The factory keeps no reference to it, so the caller owns it and
 * disposes it.
 */
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// Builds a new take profit editor per call from the ticket's contexts and the shared services.
    /// </summary>
    public class CreateOrderTakeProfitViewModelFactory : ICreateOrderTakeProfitViewModelFactory
    {
        /// <summary>
        /// These are shared by every editor this factory builds; they are only forwarded and never
        /// called here.
        /// </summary>
        private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
        private readonly IEstimatedPriceValueSourceFactory _estimatedPriceValueSourceFactory;
        private readonly IProfitValuesFactory _profitValuesFactory;
        private readonly ITakeProfitPipsDefaultValueService _takeProfitPipsDefaultValueService;
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        public CreateOrderTakeProfitViewModelFactory(IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IProfitValuesFactory profitValuesFactory,
            ITakeProfitPipsDefaultValueService takeProfitPipsDefaultValueService,
            IEstimatedPriceValueSourceFactory estimatedPriceValueSourceFactory,
            IValidationAdapterFactory validationAdapterFactory)
        {
            _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
            _profitValuesFactory = profitValuesFactory;
            _takeProfitPipsDefaultValueService = takeProfitPipsDefaultValueService;
            _estimatedPriceValueSourceFactory = estimatedPriceValueSourceFactory;
            _validationAdapterFactory = validationAdapterFactory;
        }

        /// <summary>
        /// Arguments pass straight through, in the order the editor's constructor takes them,
        /// followed by the stored services. Unlike the stop loss factory, trade side is not the
        /// first argument here, so callers must match this signature rather than the stop loss one.
        /// </summary>
        public ICreateOrderTakeProfitViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, IContext<TradeSide> tradeSideContext,
            ITakeProfitContext takeProfitContext, ISymbolTakeProfitViewModelValidator validator, IEntryPriceValueSource entryPriceValueSource)
        {
            // One new editor per call; nothing is cached between calls.
            return new CreateOrderTakeProfitViewModel(symbolContext, sizeContext, tradeSideContext, takeProfitContext, validator,
                entryPriceValueSource, _digitsInfoValueSourceFactory, _profitValuesFactory, _takeProfitPipsDefaultValueService,
                _estimatedPriceValueSourceFactory, _validationAdapterFactory);
        }
    }
}
