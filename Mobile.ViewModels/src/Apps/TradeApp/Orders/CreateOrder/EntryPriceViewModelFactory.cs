/*
 * Creates entry price editors for the pending order tabs. Registered as a singleton, it takes
 * seven services once and reuses them for every editor. Each Create call adds the symbol, trade
 * side and entry price contexts and returns a new EntryPriceViewModel. The caller owns that editor
 * and must dispose it, since the editor detaches its context handlers only in Dispose.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Orders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// Entry price editors of the new-order tabs; their starting price comes from the default
    /// price service.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IEntryPriceViewModelFactory))]
    public class EntryPriceViewModelFactory : IEntryPriceViewModelFactory
    {
        /// <summary>
        /// Passed on unread; the editor asks it for the default price once, in its own constructor.
        /// </summary>
        private readonly IEntryPriceViewModelDefaultPriceService _defaultPriceService;
        private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
        /// <summary>
        /// A factory rather than a validator, because each editor needs a validator for its own
        /// symbol and trade side.
        /// </summary>
        private readonly IFactory<ISymbolContext, IContext<TradeSide>, IEntryPriceViewModelValidator> _entryPriceViewModelValidatorFactory;
        private readonly IOrderTriggerMethodViewModelsFactory _orderTriggerMethodViewModelsFactory;
        private readonly IOrderValuesFactory _orderValuesFactory;
        private readonly IPickerNavigationCommandFactory _pickerNavigationCommandFactory;
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        public EntryPriceViewModelFactory(IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IOrderValuesFactory orderValuesFactory,
            IFactory<ISymbolContext, IContext<TradeSide>, IEntryPriceViewModelValidator> entryPriceViewModelValidatorFactory,
            IEntryPriceViewModelDefaultPriceService defaultPriceService,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IOrderTriggerMethodViewModelsFactory orderTriggerMethodViewModelsFactory,
            IValidationAdapterFactory validationAdapterFactory)
        {
            _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
            _orderValuesFactory = orderValuesFactory;
            _entryPriceViewModelValidatorFactory = entryPriceViewModelValidatorFactory;
            _defaultPriceService = defaultPriceService;
            _pickerNavigationCommandFactory = pickerNavigationCommandFactory;
            _orderTriggerMethodViewModelsFactory = orderTriggerMethodViewModelsFactory;
            _validationAdapterFactory = validationAdapterFactory;
        }

        /// <summary>
        /// The argument order differs from the editor's constructor, which takes trade side first;
        /// the swap happens in the call below.
        /// </summary>
        public IEntryPriceViewModel Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext)
        {
            // Builds a new editor per call. Building it already writes its starting price and
            // trigger method into the entry price context passed in.
            return new EntryPriceViewModel(tradeSideContext, symbolContext, _digitsInfoValueSourceFactory,
                _orderValuesFactory, _entryPriceViewModelValidatorFactory, entryPriceContext, _defaultPriceService,
                _pickerNavigationCommandFactory, _orderTriggerMethodViewModelsFactory, _validationAdapterFactory);
        }
    }
}
