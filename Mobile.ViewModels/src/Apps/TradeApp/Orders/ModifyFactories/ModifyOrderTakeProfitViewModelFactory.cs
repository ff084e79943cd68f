/*
 * Creates the take profit view model of the modify-order flow. Ten dependencies are injected once
 * and reused for every view model this factory makes. The order, symbol, size, trade side, entry
 * price and take profit contexts come from each Create call instead. It mirrors the stop loss
 * factory but has no account repository, no stop loss state or guaranteed stop loss factories, and
 * no picker or order trigger method factories.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Instrumentation.ChangesTracking;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories
{
  [Export(typeof(IModifyOrderTakeProfitViewModelFactory))]
  public class ModifyOrderTakeProfitViewModelFactory : IModifyOrderTakeProfitViewModelFactory
  {
    private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
    /// <summary>
    /// This field holds a factory, not a value source. It maps an entry price context to a value
    /// source over that context and is passed on unbuilt.
    /// </summary>
    private readonly IFactory<IEntryPriceContext, IEntryPriceContextValueSource> _entryPriceContextValueSource;
    private readonly IEstimatedDistanceValueSourceFactory _estimatedDistanceValueSourceFactory;
    private readonly IEstimatedPriceValueSourceFactory _estimatedPriceValueSourceFactory;
    private readonly IOrderPipsCalculationService _orderPipsCalculationService;
    private readonly IProfitValuesFactory _profitValuesFactory;
    private readonly ITakeProfitPipsDefaultValueService _takeProfitPipsDefaultValueService;
    private readonly IValidationAdapterFactory _validationAdapterFactory;
    private readonly ISymbolTakeProfitViewModelValidatorFactory _validatorFactory;
    private readonly IWhenAnyChangedEventSourceFactory _whenAnyChangedEventSourceFactory;

    /// <summary>
    /// The estimated price factory comes before the estimated distance factory here and in the view
    /// model call, which is the reverse of the stop loss factory.
    /// </summary>
    public ModifyOrderTakeProfitViewModelFactory(IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory, IProfitValuesFactory profitValuesFactory,
      ITakeProfitPipsDefaultValueService takeProfitPipsDefaultValueService,
      ISymbolTakeProfitViewModelValidatorFactory validatorFactory,
      IOrderPipsCalculationService orderPipsCalculationService,
      IWhenAnyChangedEventSourceFactory whenAnyChangedEventSourceFactory,
      IEstimatedPriceValueSourceFactory estimatedPriceValueSourceFactory,
      IEstimatedDistanceValueSourceFactory estimatedDistanceValueSourceFactory,
      IFactory<IEntryPriceContext, IEntryPriceContextValueSource> entryPriceContextValueSource,
      IValidationAdapterFactory validationAdapterFactory)
    {
      _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
      _profitValuesFactory = profitValuesFactory;
      _takeProfitPipsDefaultValueService = takeProfitPipsDefaultValueService;
      _validatorFactory = validatorFactory;
      _orderPipsCalculationService = orderPipsCalculationService;
      _whenAnyChangedEventSourceFactory = whenAnyChangedEventSourceFactory;
      _estimatedPriceValueSourceFactory = estimatedPriceValueSourceFactory;
      _estimatedDistanceValueSourceFactory = estimatedDistanceValueSourceFactory;
      _entryPriceContextValueSource = entryPriceContextValueSource;
      _validationAdapterFactory = validationAdapterFactory;
    }

    /// <summary>
    /// Each call returns a new view model, and the factory keeps no reference to it or to the
    /// contexts.
    /// </summary>
    public IModifyOrderTakeProfitViewModel Create(IContext<IOrder> orderContext, ISymbolContext symbolContext,
      ISizeContext sizeContext, IContext<TradeSide> tradeSideContext,
      IEntryPriceContext entryPriceContext, ITakeProfitContext takeProfitContext)
    {
      // The positional arguments follow the view model's constructor. The symbol context comes
      // first, then the digits factory, then the size, trade side and entry price contexts. The
      // order context sits tenth, after the pips service, and the take profit context fifteenth,
      // just before the validation adapter factory. Keep this call in step with any change to that
      // constructor.
      return new ModifyOrderTakeProfitViewModel(symbolContext, _digitsInfoValueSourceFactory, sizeContext, tradeSideContext, entryPriceContext, _profitValuesFactory, _takeProfitPipsDefaultValueService, _validatorFactory, _orderPipsCalculationService, orderContext, _whenAnyChangedEventSourceFactory, _estimatedPriceValueSourceFactory, _estimatedDistanceValueSourceFactory, _entryPriceContextValueSource, takeProfitContext, _validationAdapterFactory);
    }
  }
}
