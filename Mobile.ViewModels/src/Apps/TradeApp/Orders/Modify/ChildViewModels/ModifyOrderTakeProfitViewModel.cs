/*
 * Edits the take-profit of an existing pending order and reports whether the edit differs from
 * that order. The constructor builds an estimated take-profit price from the entry price and this
 * view model, then an estimated distance from that price, and exposes the distance as a
 * thread-safe view model. It seeds IsEnabled and PipsValue from the order before creating the
 * HasChanges calculated field, so the field is first computed against the loaded take-profit.
 * Dispose releases the change source, the distance view model and the price source, then calls the
 * base.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Instrumentation.ChangesTracking;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;
using System;
using Core.Container;
using Core.Tools.Extensions;
using Mobile.Domain.Trading.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    /// <summary>
    /// Take-profit editor for an existing pending order. HasChanges tracks only IsEnabled and
    /// PipsValue against the order.
    /// </summary>
    public sealed class ModifyOrderTakeProfitViewModel : SymbolTakeProfitViewModel, IModifyOrderTakeProfitViewModel, ISelectedTriggerMethodProvider
    {
        private readonly ICalculatedField<bool> _hasChanges;
        private readonly IOrderPipsCalculationService _orderPipsCalculationService;
        private readonly IContext<IOrder> _pendingOrderContext;
        private readonly IEstimatedPriceValueSource _pendingOrderTakeProfitPriceValueSource;
        private readonly IWhenAnyChangedEventSource _whenAnyChangedEventSource;

        public ModifyOrderTakeProfitViewModel(ISymbolContext symbolContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            ISizeContext sizeContext,
            IContext<TradeSide> tradeSideContext,
            IEntryPriceContext entryPriceContext,
            IProfitValuesFactory profitValuesFactory,
            ITakeProfitPipsDefaultValueService takeProfitPipsDefaultValueService,
            ISymbolTakeProfitViewModelValidatorFactory validatorFactory,
            IOrderPipsCalculationService orderPipsCalculationService,
            IContext<IOrder> pendingOrderContext,
            IWhenAnyChangedEventSourceFactory whenAnyChangedEventSourceFactory,
            IEstimatedPriceValueSourceFactory estimatedPriceValueSourceFactory,
            IEstimatedDistanceValueSourceFactory estimatedDistanceValueSourceFactory,
            IFactory<IEntryPriceContext, IEntryPriceContextValueSource> entryPriceContextValueSource, ITakeProfitContext takeProfitContext, IValidationAdapterFactory validationAdapterFactory) : base(
            tradeSideContext,
            validatorFactory.CreateValidatorForPendingOrder(symbolContext, tradeSideContext, entryPriceContext),
            entryPriceContextValueSource.Create(entryPriceContext), symbolContext, digitsInfoValueSourceFactory,
            sizeContext, profitValuesFactory,
            takeProfitPipsDefaultValueService, estimatedPriceValueSourceFactory, takeProfitContext, validationAdapterFactory)
        {
            // Kept in a field because this class creates it and must dispose it.
            _pendingOrderTakeProfitPriceValueSource =
                estimatedPriceValueSourceFactory.Create(symbolContext, tradeSideContext, this, EntryPriceValueSource);

            // The distance is derived from the price source created just above, so that source has
            // to exist first.
            var estimatedDistance = estimatedDistanceValueSourceFactory.Create(
                symbolContext, tradeSideContext, _pendingOrderTakeProfitPriceValueSource, this);

            // This wrapper is what views read, and it is disposed in Dispose along with the price
            // source beneath it.
            EstimatedDistanceViewModel = estimatedDistance.ToThreadSafeViewModel();

            _orderPipsCalculationService = orderPipsCalculationService;
            _pendingOrderContext = pendingOrderContext;

            // Null means the order has no take-profit. IsEnabled and PipsValue then keep the
            // values the base class gave them.
            var takeProfitPips = _orderPipsCalculationService.GetTakeProfitProtectionInPips(OriginalOrder);

            if (takeProfitPips.HasValue)
            {
                IsEnabled = true;
                // Used with the sign it is returned with. CalculateHasChanges compares against the
                // same unaltered value.
                PipsValue = takeProfitPips.Value;
            }

            // The callback passed here raises HasChangesChanged for subscribers.
            _hasChanges = CalculatedFields.CreateCalculatedField(this,
                nameof(HasChanges),
                CalculateHasChanges,
                (() => HasChangesChanged.Raise()));

            // Only these two fields refresh HasChanges, matching what CalculateHasChanges
            // compares.
            _whenAnyChangedEventSource = whenAnyChangedEventSourceFactory.Create(
                () => _hasChanges.Refresh(), PipsValueField, IsEnabledField);
        }


        /// <summary>
        /// Read from the context on each access rather than stored, so it always reflects the order
        /// the context holds at that moment.
        /// </summary>
        private IOrder OriginalOrder => _pendingOrderContext.Value;

        public OrderTriggerMethod SelectedTriggerMethod { get; }

        public event Action? OrderTriggerMethodChanged;
        
        public IThreadSafeValueSourceViewModel<decimal?> EstimatedDistanceViewModel { get; }

        public bool HasChanges => _hasChanges.Value;

        public event Action? HasChangesChanged;

        /// <summary>
        /// For example, with an order at 30 pips, setting PipsValue to 25 gives true, setting it
        /// back to 30 gives false, and disabling the take-profit gives true whatever PipsValue
        /// holds.
        /// </summary>
        private bool CalculateHasChanges()
        {
            // Recomputed on every call instead of reusing the constructor's result, so the
            // comparison follows the current order in the context.
            var takeProfitPips = _orderPipsCalculationService.GetTakeProfitProtectionInPips(OriginalOrder);

            // Switching take-profit on or off is a change by itself.
            if (IsEnabled != takeProfitPips.HasValue)
            {
                return true;
            }

            // When both sides are disabled, a differing pips value is not a change.
            return IsEnabled && takeProfitPips.HasValue && PipsValue != takeProfitPips.Value;
        }

        public override void Dispose()
        {
            // Disposed first, so HasChanges stops being refreshed before the sources it depends on
            // are released.
            _whenAnyChangedEventSource.Dispose();
            EstimatedDistanceViewModel.Dispose();
            // This source was created by this class rather than passed to the base, so it is
            // released here.
            _pendingOrderTakeProfitPriceValueSource.Dispose();

            base.Dispose();
        }
    }
}
