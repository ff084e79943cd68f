/*
 * Stop-loss editor for modifying a pending order, seeded from the original order and reporting
 * whether the user has changed it. The base SymbolStopLossViewModel receives a new-pending-order
 * validator and an entry price value source, both built from the shared entry price context. The
 * constructor adds an estimated distance view model and reads the order's stop loss in pips
 * through the pips calculation service. It then copies the enabled, trailing, guaranteed, distance
 * and trigger method settings from the order. A calculated HasChanges field is refreshed when any
 * of five watched fields changes. Dispose releases the change source and the distance view model
 * before the base cleanup.
 */
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Instrumentation.ChangesTracking;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;
using System;
using System.Linq;
using Core.Container;
using Core.Tools.Extensions;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public sealed class ModifyOrderStopLossViewModel : SymbolStopLossViewModel, IModifyOrderStopLossViewModel
    {
        private readonly ICalculatedField<bool> _hasChanges;
        private readonly IOrderPipsCalculationService _orderPipsCalculationService;
        private readonly IContext<IOrder> _pendingOrderContext;
        private readonly IWhenAnyChangedEventSource _whenAnyChangedEventSource;

        public ModifyOrderStopLossViewModel(ISymbolContext symbolContext,
            IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext,
            ISizeContext sizeContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IProfitValuesFactory profitValuesFactory,
            IStopLossPipsDefaultValueService stopLossPipsDefaultValueService,
            ISymbolStopLossViewModelValidatorFactory validatorFactory,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IOrderPipsCalculationService orderPipsCalculationService,
            IContext<IOrder> pendingOrderContext,
            IWhenAnyChangedEventSourceFactory whenAnyChangedEventSourceFactory,
            IEstimatedDistanceValueSourceFactory estimatedDistanceValueSourceFactory,
            IEstimatedPriceValueSourceFactory estimatedPriceValueSourceFactory,
            IFactory<IEntryPriceContext, IEntryPriceContextValueSource> entryPriceContextValueSourceFactory,
            ISymbolContextStopLossStateValueSourceFactory symbolContextStopLossStateValueSourceFactory,
            IGuaranteedStopLossStateValueSourceFactory guaranteedStopLossStateValueSourceFactory,
            IStopLossContext stopLossContext,
            IMobileIsGuaranteedStopLossAllowedValueSourceFactory mobileIsGuaranteedStopLossAllowedValueSourceFactory,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IOrderTriggerMethodViewModelsFactory orderTriggerMethodViewModelsFactory,
            IValidationAdapterFactory validationAdapterFactory)
            : base(tradeSideContext, validatorFactory.CreateNewPendingOrderValidator(symbolContext,
                    tradeSideContext,
                    entryPriceContext),
                entryPriceContextValueSourceFactory.Create(entryPriceContext),
                symbolContext,
                digitsInfoValueSourceFactory,
                sizeContext,
                profitValuesFactory,
                stopLossPipsDefaultValueService,
                tradingAccountInfoRepository,
                estimatedPriceValueSourceFactory,
                symbolContextStopLossStateValueSourceFactory,
                guaranteedStopLossStateValueSourceFactory,
                stopLossContext,
                mobileIsGuaranteedStopLossAllowedValueSourceFactory,
                pickerNavigationCommandFactory,
                orderTriggerMethodViewModelsFactory,
                validationAdapterFactory)
        {
            // An estimated price source is built over this view model and its entry price source,
            // then fed into the estimated distance source. The distance is wrapped as a
            // thread-safe view model for binding.
            var estimatedPriceValueSource =
                estimatedPriceValueSourceFactory.Create(symbolContext, tradeSideContext, this, EntryPriceValueSource);

            var estimatedDistance = estimatedDistanceValueSourceFactory.Create(
                symbolContext, tradeSideContext, estimatedPriceValueSource, this);

            EstimatedDistanceViewModel = estimatedDistance.ToThreadSafeViewModel();

            _orderPipsCalculationService = orderPipsCalculationService;
            _pendingOrderContext = pendingOrderContext;

            // A null result means the order has no stop loss. It decides IsEnabled and whether the
            // distance and trigger method are seeded.
            var stopLossPips = _orderPipsCalculationService.GetStopLossProtectionInPips(Order);

            IsEnabled = stopLossPips.HasValue;
            IsTrailingStopLoss = Order.IsStopLossTrailing;
            IsGuaranteedStopLoss = Order.IsGuaranteedStopLoss;

            // Passes the copied guaranteed flag on to the guaranteed stop loss state source.
            GuaranteedStopLossStateValueSource.SetGsl(IsGuaranteedStopLoss);

            if (stopLossPips != null)
            {
                // Stored as a non-positive distance whatever sign the service returns: 15 or -15
                // pips both become -15.
                PipsValue = -Math.Abs(stopLossPips.Value);

                var stopLossTriggerMethod = Order.StopLossTriggerMethod.GetValueOrDefault();

                // First throws if no trigger method view model carries the order's value, and a
                // null StopLossTriggerMethod maps to the enum default. When the order has no stop
                // loss, the trigger method set by the base is kept.
                SelectedTriggerMethod = AllOrderTriggerMethodViewModels
                    .First(m => m.Value == stopLossTriggerMethod);
            }

            _hasChanges = CalculatedFields.CreateCalculatedField(this,
                nameof(HasChanges),
                CalculateHasChanges,
                (() => HasChangesChanged.Raise()));

            // Watches the five editable fields; each change recomputes HasChanges.
            _whenAnyChangedEventSource = whenAnyChangedEventSourceFactory.Create(
                () => _hasChanges.Refresh(), IsEnabledField, IsGuaranteedStopLossField, IsTrailingStopLossField,
                PipsValueField, SelectedTriggerMethodField);
        }

        private IOrder Order => _pendingOrderContext.Value;

        public IThreadSafeValueSourceViewModel<decimal?> EstimatedDistanceViewModel { get; }

        public bool HasChanges => _hasChanges.Value;

        public event Action? HasChangesChanged;

        /// <summary>
        /// Recomputes the order's stop loss pips on every call rather than caching them, so the
        /// comparison follows the context's current order.
        /// </summary>
        private bool CalculateHasChanges()
        {
            var stopLossPips = _orderPipsCalculationService.GetStopLossProtectionInPips(Order);

            // Turning the stop loss on or off relative to the order counts as a change by itself.
            if (IsEnabled != (stopLossPips != null))
            {
                return true;
            }

            // Reached only when IsEnabled matches the order, so this exits when both are off.
            // Edits to pips, trigger or flags on a disabled stop loss then do not count.
            if (!IsEnabled || stopLossPips == null)
            {
                return false;
            }

            // Uses the same sign rule as seeding: with the order at 20 pips, a PipsValue of -20
            // compares equal and -25 does not.
            if (PipsValue != -Math.Abs(stopLossPips.Value))
            {
                return true;
            }

            if (SelectedTriggerMethod.Value != Order.StopLossTriggerMethod.GetValueOrDefault())
            {
                return true;
            }

            if (IsTrailingStopLoss != Order.IsStopLossTrailing)
            {
                return true;
            }

            // Reached only after distance, trigger and trailing all match the order, so the
            // guaranteed flag decides the result.
            return IsGuaranteedStopLoss != Order.IsGuaranteedStopLoss;
        }

        public override void Dispose()
        {
            _whenAnyChangedEventSource.Dispose();
            // The distance view model was created in this class rather than by the base, so it is
            // disposed here.
            EstimatedDistanceViewModel.Dispose();

            base.Dispose();
        }
    }
}
