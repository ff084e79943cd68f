/*
 * Creates the entry price view model of the modify-order flow. Eight services and factories are
 * injected once and handed to every view model this factory makes. The order, trade side, symbol
 * and entry price contexts come from each Create call instead. The entry price context is the
 * mutable holder that the stop loss and take profit factories also take, so a caller that passes
 * one instance to all three links their screens to one entry price.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Instrumentation.ChangesTracking;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.ValueSources.Orders;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.ModifyFactories
{
  [Export(typeof(IModifyOrderEntryPriceViewModelFactory))]
  public class ModifyOrderEntryPriceViewModelFactory : IModifyOrderEntryPriceViewModelFactory
  {
    /// <summary>
    /// This is passed on as a factory rather than as a built source, so a digits source can be made
    /// for whichever symbol context the view model is given.
    /// </summary>
    private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
    private readonly IFactory<ISymbolContext, IContext<TradeSide>, IEntryPriceViewModelValidator> _entryPriceViewModelValidatorFactory;
    private readonly IModifyOrderDefaultEntryPriceServiceFactory _modifyOrderEntryPriceDefaultServiceFactory;
    private readonly IOrderTriggerMethodViewModelsFactory _orderTriggerMethodViewModelsFactory;
    private readonly IOrderValuesFactory _orderValuesFactory;
    private readonly IPickerNavigationCommandFactory _pickerNavigationCommandFactory;
    private readonly IValidationAdapterFactory _validationAdapterFactory;
    private readonly IWhenAnyChangedEventSourceFactory _whenAnyChangedEventSourceFactory;

    public ModifyOrderEntryPriceViewModelFactory(
      IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
      IOrderValuesFactory orderValuesFactory,
      IFactory<ISymbolContext, IContext<TradeSide>, IEntryPriceViewModelValidator> entryPriceViewModelValidatorFactory,
      IWhenAnyChangedEventSourceFactory whenAnyChangedEventSourceFactory,
      IModifyOrderDefaultEntryPriceServiceFactory modifyOrderEntryPriceDefaultServiceFactory,
      IPickerNavigationCommandFactory pickerNavigationCommandFactory,
      IOrderTriggerMethodViewModelsFactory orderTriggerMethodViewModelsFactory,
      IValidationAdapterFactory validationAdapterFactory)
    {
      _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
      _orderValuesFactory = orderValuesFactory;
      _entryPriceViewModelValidatorFactory = entryPriceViewModelValidatorFactory;
      _whenAnyChangedEventSourceFactory = whenAnyChangedEventSourceFactory;
      _modifyOrderEntryPriceDefaultServiceFactory = modifyOrderEntryPriceDefaultServiceFactory;
      _pickerNavigationCommandFactory = pickerNavigationCommandFactory;
      _orderTriggerMethodViewModelsFactory = orderTriggerMethodViewModelsFactory;
      _validationAdapterFactory = validationAdapterFactory;
    }

    /// <summary>
    /// Each call returns a new view model, and the factory keeps no reference to it.
    /// </summary>
    public IModifyOrderEntryPriceViewModel Create(IContext<IOrder> orderContext, IContext<TradeSide> tradeSideContext,
      ISymbolContext symbolContext, IEntryPriceContext entryPriceContext)
    {
      // The arguments are positional and follow the view model's constructor, not Create's own
      // parameter order. The trade side context comes before the symbol context, and the entry
      // price and order contexts sit sixth and seventh, after three factories. Keep both lists
      // aligned whenever either one changes.
      return new ModifyOrderEntryPriceViewModel(tradeSideContext, symbolContext, _digitsInfoValueSourceFactory,
        _orderValuesFactory, _entryPriceViewModelValidatorFactory, entryPriceContext, orderContext,
        _whenAnyChangedEventSourceFactory, _modifyOrderEntryPriceDefaultServiceFactory,
        _pickerNavigationCommandFactory, _orderTriggerMethodViewModelsFactory, _validationAdapterFactory);
    }
  }
}
