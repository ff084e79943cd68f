/*
 * Edits one pending order's entry price and trigger side, and mirrors them into an
 * IEntryPriceContext. Three thread-safe fields hold the price, the order type and the chosen
 * trigger method. A change to any of them writes the context, rebuilds the distance source and
 * raises the matching event. Changes from the context, the trade side or the symbol flow the other
 * way, as a new price or a new distance. Dispose detaches the listeners and disposes every part
 * this editor owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Orders;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// Entry price editor of a pending order. The price is kept in step with the shared entry
    /// price context both ways; when the context holds no price, the default price is used,
    /// rounded to the symbol's digits. Only stop and stop-limit orders have a trigger side.
    /// </summary>
    public class EntryPriceViewModel : ViewModelWithValidation, IEntryPriceViewModel
    {
        /// <summary>
        /// Holds the current distance source, which is replaced whole on every refresh; the old one
        /// is disposed right after the swap.
        /// </summary>
        private readonly IMobileThreadSafeField<IThreadSafeValueSourceViewModel<decimal?>> _distanceField;
        private readonly IEntryPriceContext _entryPriceContext;
        private readonly IOrderValuesFactory _orderValuesFactory;
        private readonly ISymbolContext _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;
        private readonly IEntryPriceViewModelValidator _validator;

        /// <summary>
        /// Built once, and every option is disposed in Dispose, so the options belong to this
        /// editor.
        /// </summary>
        protected readonly IListOptionViewModelWithValue<OrderTriggerMethod>[] AllOrderTriggerMethods;
        protected readonly IMobileThreadSafeField<PendingOrderType> PendingOrderTypeField;
        protected readonly IMobileThreadSafeField<decimal?> PriceField;
        protected readonly IMobileThreadSafeField<IListOptionViewModelWithValue<OrderTriggerMethod>> SelectedTriggerMethodField;

        public EntryPriceViewModel(IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IOrderValuesFactory orderValuesFactory,
            IFactory<ISymbolContext, IContext<TradeSide>, IEntryPriceViewModelValidator> entryPriceViewModelValidatorFactory,
            IEntryPriceContext entryPriceContext,
            IEntryPriceViewModelDefaultPriceService defaultPriceService,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IOrderTriggerMethodViewModelsFactory orderTriggerMethodViewModelsFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(EmptyValidator.Instance, validationAdapterFactory)
        {
            _tradeSideContext = tradeSideContext;
            _symbolContext = symbolContext;
            _orderValuesFactory = orderValuesFactory;
            _entryPriceContext = entryPriceContext;

            var symbol = symbolContext.Value;
            var defaultPrice = defaultPriceService.GetDefaultPrice(symbol);
            // Rounded once, at construction, to the symbol's digits at that moment. It stays null
            // when the service returns none, and later symbol changes do not recompute it.
            DefaultPrice = defaultPrice.HasValue ? symbol.DigitsInfo.RoundPrice(defaultPrice.Value) : (decimal?)null;

            AllOrderTriggerMethods = orderTriggerMethodViewModelsFactory.CreateAll();
            DigitsInfoViewModel = digitsInfoValueSourceFactory.Create(symbolContext).ToThreadSafeViewModel();

            // Picks the first option whose value equals the context's trigger method. When the
            // context holds null, or a method with no option, the first option is used. First
            // throws if CreateAll returns an empty array.
            var initialTriggerMethod = AllOrderTriggerMethods.FirstOrDefault(m => m.Value == entryPriceContext.OrderTriggerMethod)
                                       ?? AllOrderTriggerMethods.First();
            // Order matters here: DefaultPrice must be set before this line. The distance field is
            // created last because CreateDistance reads the price, the order type and the selected
            // method. For example, a null context price with a default of 1.2345 gives a starting
            // Price of 1.2345, while a context price of 1.3000 wins over the default.
            PriceField = MobileThreadSafeFields.CreateMutable(this, entryPriceContext.Value.Value ?? DefaultPrice, OnPriceChanged);
            // Starts as Limit, so HasTriggerSide is false and the first context write stores no
            // trigger method.
            PendingOrderTypeField = MobileThreadSafeFields.CreateMutable(this, PendingOrderType.Limit, OnPendingOrderTypeChanged);
            SelectedTriggerMethodField = MobileThreadSafeFields.CreateMutable(this, initialTriggerMethod, OnSelectedTriggerMethodChanged);
            _distanceField = MobileThreadSafeFields.CreateMutable(this, CreateDistance());

            // Opens a picker titled with the trigger side string over all options, with the
            // current selection passed in. The picked option is assigned through
            // SelectedTriggerMethod, so the usual change handler runs.
            SelectTriggerMethodCommand = pickerNavigationCommandFactory.Create(result => SelectedTriggerMethod = result,
                () => MobileStrings.TriggerSide,
                () => TriggerMethods,
                () => SelectedTriggerMethod);

            // The context gets the starting price too, so an order placed untouched uses it.
            WriteToContext();

            // The base starts with EmptyValidator because the real validator needs the symbol and
            // trade side contexts; it is built and installed here.
            _validator = entryPriceViewModelValidatorFactory.Create(symbolContext, tradeSideContext);
            SetValidator(_validator);

            // Subscribed after the first context write, so that write does not come back through
            // OnEntryPriceContextValueChanged.
            _entryPriceContext.ValueChanged += OnEntryPriceContextValueChanged;
            _tradeSideContext.ValueChanged += RefreshDistance;
            _symbolContext.ValueChanged += RefreshDistance;
        }

        public IThreadSafeValueSourceViewModel<decimal?> Distance => _distanceField.Get();

        public decimal? Price
        {
            get => PriceField.Get();
            set => PriceField.Set(value, nameof(Price));
        }

        public IListOptionViewModelWithValue<OrderTriggerMethod> SelectedTriggerMethod
        {
            get => SelectedTriggerMethodField.Get();
            set => SelectedTriggerMethodField.Set(value, nameof(SelectedTriggerMethod));
        }

        public IEnumerable<IListOptionViewModelWithValue<OrderTriggerMethod>> TriggerMethods => AllOrderTriggerMethods;

        public bool HasTriggerSide => PendingOrderType != PendingOrderType.Limit;

        public PendingOrderType PendingOrderType
        {
            get => PendingOrderTypeField.Get();
            set => PendingOrderTypeField.Set(value, nameof(PendingOrderType));
        }

        /// <summary>
        /// Read from the symbol context's current value on every access, so it follows symbol
        /// changes.
        /// </summary>
        public decimal PipSize => _symbolContext.Value.DigitsInfo.PipSize;

        public decimal? DefaultPrice { get; }

        public IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }

        public IMobileCommand SelectTriggerMethodCommand { get; }

        public event Action PriceChanged;

        public event Action TriggerSideChanged;

        private void OnPriceChanged()
        {
            WriteToContext();
            RefreshDistance();
            PriceChanged?.Invoke();
        }

        private void OnPendingOrderTypeChanged()
        {
            // HasTriggerSide depends on the order type, so its change is announced here; the
            // context then gains or loses its trigger method.
            RaisePropertyChanged(nameof(HasTriggerSide));
            WriteToContext();
            RefreshDistance();
            TriggerSideChanged?.Invoke();
        }

        private void OnSelectedTriggerMethodChanged()
        {
            WriteToContext();
            RefreshDistance();
            TriggerSideChanged?.Invoke();
        }

        private void OnEntryPriceContextValueChanged()
        {
            var contextPrice = _entryPriceContext.Value.Value;
            // Comparing before setting stops an echo. Setting Price writes the context; if that
            // write raises ValueChanged again, the values now match and nothing more happens.
            if (contextPrice != Price)
            {
                Price = contextPrice;
            }
        }

        /// <summary>
        /// A limit order carries no trigger method, so the context gets null for it.
        /// </summary>
        private void WriteToContext()
        {
            _entryPriceContext.Value = new EntryPrice(Price);
            _entryPriceContext.OrderTriggerMethod = HasTriggerSide ? SelectedTriggerMethod.Value : (OrderTriggerMethod?)null;
        }

        private IThreadSafeValueSourceViewModel<decimal?> CreateDistance()
        {
            var price = Price;
            // With no price there is no distance, so a constant null source is returned rather
            // than a live one.
            if (!price.HasValue)
            {
                return ((decimal?)null).ToThreadSafeViewModelFromConstant();
            }

            // The trigger method joins the calculation only when the order type has one, as in
            // WriteToContext.
            return _orderValuesFactory.CreateCurrentDistanceValue(_symbolContext.Value, _tradeSideContext.Value, price.Value,
                HasTriggerSide ? SelectedTriggerMethod.Value : (OrderTriggerMethod?)null).ToThreadSafeViewModel();
        }

        private void RefreshDistance()
        {
            var previous = _distanceField.Get();
            _distanceField.Set(CreateDistance(), nameof(Distance));
            // Disposed only after the field holds the new source, so the field never points at a
            // disposed one.
            previous.Dispose();
        }

        public override void Dispose()
        {
            // Handlers are detached first, so no context or symbol change can rebuild a distance
            // source during teardown.
            _entryPriceContext.ValueChanged -= OnEntryPriceContextValueChanged;
            _tradeSideContext.ValueChanged -= RefreshDistance;
            _symbolContext.ValueChanged -= RefreshDistance;

            // The live distance source is disposed separately from the field that holds it.
            _distanceField.Get().Dispose();
            _distanceField.Dispose();
            PriceField.Dispose();
            PendingOrderTypeField.Dispose();
            SelectedTriggerMethodField.Dispose();
            SelectTriggerMethodCommand.Dispose();
            DigitsInfoViewModel.Dispose();
            _validator.Dispose();
            foreach (var triggerMethod in AllOrderTriggerMethods)
            {
                triggerMethod.Dispose();
            }

            base.Dispose();
        }
    }
}
