/*
 * Creates the stop loss view model of the modify-order flow. Sixteen services and factories are
 * injected once and passed to every view model this factory makes. The order, symbol, trade side,
 * entry price, size and stop loss contexts come from each Create call instead. Compared with the
 * take profit factory, it also supplies the trading account repository, the stop loss state
 * factory, the two guaranteed stop loss factories, and the picker navigation and order trigger
 * method factories.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Instrumentation.ChangesTracking;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories
{
  [Export(typeof(IModifyOrderStopLossViewModelFactory))]
  public class ModifyOrderStopLossViewModelFactory : IModifyOrderStopLossViewModelFactory
  {
    /// <summary>
    /// The same digits-info factory type is injected into the entry price and take profit factories
    /// too, and here it is likewise passed on unbuilt.
    /// </summary>
    private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
    /// <summary>
    /// The distance estimate factory is passed before the price estimate factory here, while the
    /// take profit factory passes price before distance, so the two view model constructors differ
    /// in those positions.
    /// </summary>
    private readonly IEstimatedDistanceValueSourceFactory _estimatedDistanceValueSourceFactory;
    private readonly IEstimatedPriceValueSourceFactory _estimatedPriceValueSourceFactory;
    /// <summary>
    /// This is a factory from an entry price context to a value source, handed over unbuilt so that
    /// a source can be made for whichever context Create receives.
    /// </summary>
    private readonly IFactory<IEntryPriceContext, IEntryPriceContextValueSource> _entryPriceContextValueSourceFactory;
    private readonly IGuaranteedStopLossStateValueSourceFactory _guaranteedStopLossStateValueSourceFactory;
    private readonly IMobileIsGuaranteedStopLossAllowedValueSourceFactory _mobileIsGuaranteedStopLossAllowedValueSourceFactory;
    private readonly IOrderPipsCalculationService _orderPipsCalculationService;
    private readonly IOrderTriggerMethodViewModelsFactory _orderTriggerMethodViewModelsFactory;
    private readonly IPickerNavigationCommandFactory _pickerNavigationCommandFactory;
    private readonly IProfitValuesFactory _profitValuesFactory;
    private readonly IStopLossPipsDefaultValueService _stopLossPipsDefaultValueService;
    private readonly ISymbolContextStopLossStateValueSourceFactory _symbolContextStopLossStateValueSourceFactory;
    private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
    private readonly IValidationAdapterFactory _validationAdapterFactory;
    private readonly ISymbolStopLossViewModelValidatorFactory _validatorFactory;
    private readonly IWhenAnyChangedEventSourceFactory _whenAnyChangedEventSourceFactory;

    public ModifyOrderStopLossViewModelFactory(
      IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
      IProfitValuesFactory profitValuesFactory,
      IStopLossPipsDefaultValueService stopLossPipsDefaultValueService,
      ISymbolStopLossViewModelValidatorFactory validatorFactory,
      ITradingAccountInfoRepository tradingAccountInfoRepository,
      IOrderPipsCalculationService orderPipsCalculationService,
      IWhenAnyChangedEventSourceFactory whenAnyChangedEventSourceFactory,
      IEstimatedDistanceValueSourceFactory estimatedDistanceValueSourceFactory,
      IEstimatedPriceValueSourceFactory estimatedPriceValueSourceFactory,
      IFactory<IEntryPriceContext, IEntryPriceContextValueSource> entryPriceContextValueSourceFactory,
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
      _validatorFactory = validatorFactory;
      _tradingAccountInfoRepository = tradingAccountInfoRepository;
      _orderPipsCalculationService = orderPipsCalculationService;
      _whenAnyChangedEventSourceFactory = whenAnyChangedEventSourceFactory;
      _estimatedDistanceValueSourceFactory = estimatedDistanceValueSourceFactory;
      _estimatedPriceValueSourceFactory = estimatedPriceValueSourceFactory;
      _entryPriceContextValueSourceFactory = entryPriceContextValueSourceFactory;
      _symbolContextStopLossStateValueSourceFactory = symbolContextStopLossStateValueSourceFactory;
      _guaranteedStopLossStateValueSourceFactory = guaranteedStopLossStateValueSourceFactory;
      _mobileIsGuaranteedStopLossAllowedValueSourceFactory = mobileIsGuaranteedStopLossAllowedValueSourceFactory;
      _pickerNavigationCommandFactory = pickerNavigationCommandFactory;
      _orderTriggerMethodViewModelsFactory = orderTriggerMethodViewModelsFactory;
      _validationAdapterFactory = validationAdapterFactory;
    }

    /// <summary>
    /// Each call returns a new view model, and the factory keeps no reference to it or to the
    /// contexts.
    /// </summary>
    public IModifyOrderStopLossViewModel Create(IContext<IOrder> orderContext, ISymbolContext symbolContext,
      IContext<TradeSide> tradeSideContext, IEntryPriceContext entryPriceContext, ISizeContext sizeContext,
      IStopLossContext stopLossContext)
    {
      // The arguments are positional in the view model's constructor order, which differs from
      // Create's order. The symbol context leads, and the order context sits eleventh, after the
      // pips calculation service. The stop loss context sits eighteenth, between the guaranteed
      // stop loss state factory and the allowed-check factory. Moving a parameter in that
      // constructor means moving it here too.
      return new ModifyOrderStopLossViewModel(
        symbolContext,
        tradeSideContext,
        entryPriceContext,
        sizeContext,
        _digitsInfoValueSourceFactory,
        _profitValuesFactory,
        _stopLossPipsDefaultValueService,
        _validatorFactory,
        _tradingAccountInfoRepository,
        _orderPipsCalculationService,
        orderContext,
        _whenAnyChangedEventSourceFactory,
        _estimatedDistanceValueSourceFactory,
        _estimatedPriceValueSourceFactory,
        _entryPriceContextValueSourceFactory,
        _symbolContextStopLossStateValueSourceFactory,
        _guaranteedStopLossStateValueSourceFactory,
        stopLossContext,
        _mobileIsGuaranteedStopLossAllowedValueSourceFactory,
        _pickerNavigationCommandFactory,
        _orderTriggerMethodViewModelsFactory,
        _validationAdapterFactory);
    }
  }
}
