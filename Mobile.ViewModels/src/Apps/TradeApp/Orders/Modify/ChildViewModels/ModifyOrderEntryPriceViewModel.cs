/*
 * Entry price editor for modifying an existing pending order, seeded from the order in the shared
 * order context and reporting whether the user has moved away from it. The base
 * EntryPriceViewModel receives a default price service built from the same context, so its default
 * price is the order's entry price. The constructor copies the order's pending type and stop
 * trigger method, then builds a calculated HasChanges field whose change callback raises
 * HasChangesChanged. A change source refreshes that field whenever the price, pending type or
 * trigger method field changes. Dispose releases that change source before the base cleanup.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Instrumentation.ChangesTracking;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.ValueSources.Orders;
using Mobile.ViewModels.Validation;
using System;
using System.Linq;
using Core.Container;
using Core.Tools.Extensions;
using Mobile.Domain.Trading.Orders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public class ModifyOrderEntryPriceViewModel : EntryPriceViewModel, IModifyOrderEntryPriceViewModel
    {
        private readonly ICalculatedField<bool> _hasChanges;
        private readonly IContext<IOrder> _pendingOrderContext;
        private readonly IWhenAnyChangedEventSource _whenAnyChangedEventSource;

        public ModifyOrderEntryPriceViewModel(IContext<TradeSide> tradeSideContext,
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IOrderValuesFactory orderValuesFactory,
            IFactory<ISymbolContext, IContext<TradeSide>, IEntryPriceViewModelValidator>
                entryPriceViewModelValidatorFactory,
            IEntryPriceContext entryPriceContext,
            IContext<IOrder> orderContext,
            IWhenAnyChangedEventSourceFactory whenAnyChangedEventSourceFactory,
            IModifyOrderDefaultEntryPriceServiceFactory modifyOrderEntryPriceDefaultServiceFactory,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IOrderTriggerMethodViewModelsFactory orderTriggerMethodViewModelsFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(tradeSideContext, symbolContext, digitsInfoValueSourceFactory, orderValuesFactory,
                entryPriceViewModelValidatorFactory,
                entryPriceContext, modifyOrderEntryPriceDefaultServiceFactory.Create(orderContext),
                pickerNavigationCommandFactory, orderTriggerMethodViewModelsFactory, validationAdapterFactory)
        {
            _pendingOrderContext = orderContext;

            // Seeds the pending type from the order's type through the same conversion that
            // CalculateHasChanges uses, so an untouched editor compares equal.
            PendingOrderType = Order.OrderType.ToPendingOrderType();

            // First throws if no trigger method view model carries the order's value. A null
            // StopTriggerMethod becomes the enum's default value, so the list must contain that
            // value too.
            SelectedTriggerMethod = AllOrderTriggerMethods.First(m =>
                m.Value == Order.StopTriggerMethod.GetValueOrDefault());

            _hasChanges = CalculatedFields.CreateCalculatedField(this,
                nameof(HasChanges),
                CalculateHasChanges,
                (() => HasChangesChanged.Raise()));

            // Only the price, pending type and trigger method fields trigger a recompute; changes
            // to other fields leave HasChanges as it was.
            _whenAnyChangedEventSource = whenAnyChangedEventSourceFactory.Create(
                () => _hasChanges.Refresh(),
                PriceField, PendingOrderTypeField, SelectedTriggerMethodField);
        }

        /// <summary>
        /// Each access reads the context's current value, so comparisons use whatever order the
        /// context holds at that moment.
        /// </summary>
        private IOrder Order => _pendingOrderContext.Value;

        public bool HasChanges => _hasChanges.Value;

        public event Action? HasChangesChanged;

        /// <summary>
        /// Each local is true when the current value equals the order's, and the result is true as
        /// soon as any one differs. Example: the order's entry is 1.2500 and the price is edited to
        /// 1.2510 while type and trigger stay the same; false &amp;&amp; true &amp;&amp; true is
        /// false, so HasChanges is true.
        /// </summary>
        private bool CalculateHasChanges()
        {
            var priceChained = Price == Order.EntryPrice;
            var pendingOrderTypeChanged = PendingOrderType == Order.OrderType.ToPendingOrderType();
            var stopTriggerMethodChanded = SelectedTriggerMethod.Value == Order.StopTriggerMethod.GetValueOrDefault();

            return !(priceChained && pendingOrderTypeChanged && stopTriggerMethodChanded);
        }

        /// <summary>
        /// Releases the change source created in the constructor, then lets the base release its
        /// own resources.
        /// </summary>
        public override void Dispose()
        {
            _whenAnyChangedEventSource.Dispose();

            base.Dispose();
        }
    }
}
