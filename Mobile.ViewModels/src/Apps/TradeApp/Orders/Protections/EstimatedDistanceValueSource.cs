/*
 * Publishes the current distance to a protection price as a recalculating decimal value source. It
 * does not compute the distance itself. It keeps an inner per-dependency value source from the
 * order values factory, built for the current symbol, the inverted trade side, the protection
 * price and the selected trigger method. A change in the trigger method, symbol or side, or an
 * invalidation of the protection price, rebuilds that inner source and then invalidates this one.
 * Invalidations of the inner source are forwarded. While the protection price is missing or out of
 * range no inner source exists, and the value is null.
 */
using Core.Container.Attributes;
using Core.Container.Attributes.Exported;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trading.Protection;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Orders.Price;
using Mobile.ViewModels.ValueSources.Orders;
using System.Linq;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Protections
{
    public class EstimatedDistanceValueSource : ValueSource<decimal?>, IEstimatedDistanceValueSource
    {
        private readonly IOrderValuesFactory _orderValuesFactory;
        private readonly IValueSource<decimal?> _protectionPriceValueSource;
        private readonly ISelectedTriggerMethodProvider _selectedTriggerMethodProvider;
        private readonly IContext<ISymbol> _symbolContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        /// <summary>
        /// Owned by this object: replaced on every rebuild, disposed before replacement, and null
        /// whenever no valid protection price is set.
        /// </summary>
        private IValueSourcePerDependency<decimal?> _innerValueSource;

        public EstimatedDistanceValueSource(
            IValueSource<decimal?> protectionPriceValueSource,
            ISelectedTriggerMethodProvider selectedTriggerMethodProvider,
            IContext<ISymbol> symbolContext,
            IContext<TradeSide> tradeSideContext,
            IOrderValuesFactory orderValuesFactory)
            : base(ThreadKind.Any)
        {
            _protectionPriceValueSource = protectionPriceValueSource;
            _selectedTriggerMethodProvider = selectedTriggerMethodProvider;
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _orderValuesFactory = orderValuesFactory;

            _protectionPriceValueSource.Invalidated += OnProtectionPriceValueSourceInvalidated;

            _selectedTriggerMethodProvider.OrderTriggerMethodChanged += OnInnerValueSourceParameterChanged;
            _symbolContext.ValueChanged += OnInnerValueSourceParameterChanged;
            _tradeSideContext.ValueChanged += OnInnerValueSourceParameterChanged;

            // Builds the first inner source right away, so a value is available before any change
            // event arrives.
            RecreateInnerValueSourceIfPossible();
        }

        private void OnInnerValueSourceParameterChanged()
        {
            // Rebuilding comes before Invalidate so that the recalculation reads the new inner
            // source, not the disposed one.
            RecreateInnerValueSourceIfPossible();

            Invalidate();
        }

        /// <summary>
        /// A new protection price changes an input of the inner source, so the inner source is
        /// rebuilt rather than only recalculated.
        /// </summary>
        private void OnProtectionPriceValueSourceInvalidated()
        {
            RecreateInnerValueSourceIfPossible();

            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            // Null-conditional: returns null while no inner source exists, for example after an
            // out-of-range price.
            return _innerValueSource?.Value;
        }

        private void RecreateInnerValueSourceIfPossible()
        {
            var symbolModel = _symbolContext.Value;
            // The distance is measured for the side opposite the trade side context.
            var oppositeTradeSide = _tradeSideContext.Value.Invert();

            var protectionPrice = _protectionPriceValueSource.Value;
            var orderTriggerMethod = _selectedTriggerMethodProvider.SelectedTriggerMethod;

            // The old inner source is released before the validity check, so an invalid new price
            // leaves no stale inner source. For example, a price that goes from a valid value to
            // null ends with a null inner source and a null value.
            UnsubscribeAndDisposeInnerValueSourceIfNotNull();

            if (!protectionPrice.HasValue ||
                !SymbolPriceValidator.PriceIsInValidRange(protectionPrice.Value))
            {
                return;
            }

            // The protection price and the other inputs are passed as values, not contexts, so the
            // inner source must be rebuilt whenever any of them changes.
            _innerValueSource = _orderValuesFactory.CreateCurrentDistanceValue(symbolModel,
                oppositeTradeSide,
                protectionPrice.Value,
                orderTriggerMethod);

            // Subscribed so that live changes inside the inner source, not just parameter changes,
            // trigger recalculation here.
            _innerValueSource.Invalidated += OnInnerValueSourceInvalidated;
        }

        private void OnInnerValueSourceInvalidated()
        {
            Invalidate();
        }

        /// <summary>
        /// Unsubscribing before Dispose stops a disposed inner source from calling back into this
        /// object.
        /// </summary>
        private void UnsubscribeAndDisposeInnerValueSourceIfNotNull()
        {
            if (_innerValueSource == null)
            {
                return;
            }

            _innerValueSource.Invalidated -= OnInnerValueSourceInvalidated;
            _innerValueSource.Dispose();
            _innerValueSource = null;
        }

        /// <summary>
        /// Detaches every handler this object added to the injected sources, so they no longer
        /// reference it; the inner source is released first.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeAndDisposeInnerValueSourceIfNotNull();

            _protectionPriceValueSource.Invalidated -= OnProtectionPriceValueSourceInvalidated;
            _selectedTriggerMethodProvider.OrderTriggerMethodChanged -= OnInnerValueSourceParameterChanged;
            _symbolContext.ValueChanged -= OnInnerValueSourceParameterChanged;
            _tradeSideContext.ValueChanged -= OnInnerValueSourceParameterChanged;
        }
    }
}
