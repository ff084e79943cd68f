/*
 * Builds stop loss editors for the new-order ticket. The constructor takes eleven services once
 * and keeps them. Each Create call pairs them with the per-ticket contexts, validator and entry
 * price source, and returns a fresh CreateOrderStopLossViewModel. The factory keeps no reference
 * to what it returns, so the caller owns each editor and its disposal. The services are shared by
 * every editor built here.
 */
using Core.Container;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// Builds a new stop loss editor per call from the ticket's contexts and the shared services.
    /// </summary>
    public class CreateOrderStopLossViewModelFactory : ICreateOrderStopLossViewModelFactory
    {
        /// <summary>
        /// These services are held for the factory's lifetime and handed unchanged to every editor.
        /// None of them is read or called here, so their own lifetimes decide how long the built
        /// editors can use them.
        /// </summary>
        private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
        private readonly IEstimatedPriceValueSourceFactory _estimatedPriceValueSourceFactory;
        private readonly IGuaranteedStopLossStateValueSourceFactory _guaranteedStopLossStateValueSourceFactory;
        private readonly IMobileIsGuaranteedStopLossAllowedValueSourceFactory _mobileIsGuaranteedStopLossAllowedValueSourceFactory;
        private readonly IOrderTriggerMethodViewModelsFactory _orderTriggerMethodViewModelsFactory;
        private readonly IPickerNavigationCommandFactory _pickerNavigationCommandFactory;
        private readonly IProfitValuesFactory _profitValuesFactory;
        private readonly IStopLossPipsDefaultValueService _stopLossPipsDefaultValueService;
        private readonly ISymbolContextStopLossStateValueSourceFactory _symbolContextStopLossStateValueSourceFactory;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        /// <summary>
        /// The parameters arrive in a different order from the fields and from the editor's
        /// constructor. Each one is stored by name, so reordering this parameter list changes
        /// nothing the editor receives.
        /// </summary>
        public CreateOrderStopLossViewModelFactory(IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IProfitValuesFactory profitValuesFactory,
            IStopLossPipsDefaultValueService stopLossPipsDefaultValueService,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IEstimatedPriceValueSourceFactory estimatedPriceValueSourceFactory,
            ISymbolContextStopLossStateValueSourceFactory symbolContextStopLossStateValueSourceFactory,
            IGuaranteedStopLossStateValueSourceFactory guaranteedStopLossStateValueSourceFactory,
            IMobileIsGuaranteedStopLossAllowedValueSourceFactory mobileIsGuaranteedStopLossAllowedValueSourceFactory,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IOrderTriggerMethodViewModelsFactory orderTriggerMethodViewModelsFactory,
            IValidationAdapterFactory validationAdapterFactory)
        {
            _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
            _profitValuesFactory = profitValuesFactory;
            _stopLossPipsDefaultValueService = stopLossPipsDefaultValueService;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _estimatedPriceValueSourceFactory = estimatedPriceValueSourceFactory;
            _symbolContextStopLossStateValueSourceFactory = symbolContextStopLossStateValueSourceFactory;
            _guaranteedStopLossStateValueSourceFactory = guaranteedStopLossStateValueSourceFactory;
            _mobileIsGuaranteedStopLossAllowedValueSourceFactory = mobileIsGuaranteedStopLossAllowedValueSourceFactory;
            _pickerNavigationCommandFactory = pickerNavigationCommandFactory;
            _orderTriggerMethodViewModelsFactory = orderTriggerMethodViewModelsFactory;
            _validationAdapterFactory = validationAdapterFactory;
        }

        /// <summary>
        /// The per-order inputs come first, in the same order as the editor constructor's first six
        /// parameters. The stored services follow in the editor's own order, which differs from
        /// this class's constructor order. A new service must therefore be added in both places, at
        /// the matching position.
        /// </summary>
        public ICreateOrderStopLossViewModel Create(IContext<TradeSide> tradeSideContext,
            ISymbolStopLossViewModelValidator validator,
            IEntryPriceValueSource entryPriceValueSource,
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            IStopLossContext stopLossContext)
        {
            // Every call builds a new editor, even for the same contexts, so two calls give two
            // independent editors bound to the same contexts.
            return new CreateOrderStopLossViewModel(tradeSideContext, validator, entryPriceValueSource, symbolContext, sizeContext,
                stopLossContext, _digitsInfoValueSourceFactory, _profitValuesFactory, _stopLossPipsDefaultValueService,
                _tradingAccountInfoRepository, _estimatedPriceValueSourceFactory, _symbolContextStopLossStateValueSourceFactory,
                _guaranteedStopLossStateValueSourceFactory, _mobileIsGuaranteedStopLossAllowedValueSourceFactory,
                _pickerNavigationCommandFactory, _orderTriggerMethodViewModelsFactory, _validationAdapterFactory);
        }
    }
}
