/*
 * Converts a symbol's minimum protection distance into pips relative to a live base price,
 * recalculated through CalculateValue. The selector chooses which minimum is read, so one class
 * serves stop loss, guaranteed stop loss and take profit. A change of symbol, an update of the
 * symbol's data or an invalidation of the base price all trigger Invalidate. Dispose undoes the
 * constructor's subscriptions and disposes the base price source.
 */
using System;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation
{
    /// <summary>
    /// A symbol's minimal protection distance in pips, measured from the price the base price source
    /// gives (market or entry price). Owns the base price source and disposes it.
    /// </summary>
    public class MinDistanceValueSource : ValueSourcePerDependency<decimal?>
    {
        private readonly ISymbolContext _symbolContext;
        private readonly IValueSourcePerDependency<decimal?> _basePriceValueSource;
        /// <summary>
        /// Picks the minimum to read, for example MinStopLossDistance; it is applied only after the
        /// symbol is known to be non-null.
        /// </summary>
        private readonly Func<ISymbol, decimal> _minDistanceSelector;
        private readonly IDistanceCalculationService _distanceCalculationService;

        public MinDistanceValueSource(ISymbolContext symbolContext, IValueSourcePerDependency<decimal?> basePriceValueSource,
            Func<ISymbol, decimal> minDistanceSelector, IDistanceCalculationService distanceCalculationService)
            : base(ThreadKind.Main)
        {
            _symbolContext = symbolContext;
            _basePriceValueSource = basePriceValueSource;
            _minDistanceSelector = minDistanceSelector;
            _distanceCalculationService = distanceCalculationService;

            // A new symbol and an update of the same symbol can both change the minimum distance,
            // so both events invalidate.
            _symbolContext.ValueChanged += Invalidate;
            _symbolContext.Updated += Invalidate;
            _basePriceValueSource.Invalidated += Invalidate;
        }

        protected override decimal? CalculateValue()
        {
            var symbol = _symbolContext.Value;
            if (symbol == null)
            {
                // Without a symbol there is no minimum to read, so the value is null rather than
                // zero.
                return null;
            }

            // The base price is nullable and is passed to the service as it is.
            return _distanceCalculationService.CalculateMinDistanceInPips(symbol, _minDistanceSelector(symbol), _basePriceValueSource.Value);
        }

        public override void Dispose()
        {
            // Unsubscribing before disposing the base price source keeps a late Invalidated from
            // reaching this object during disposal.
            _symbolContext.ValueChanged -= Invalidate;
            _symbolContext.Updated -= Invalidate;
            _basePriceValueSource.Invalidated -= Invalidate;
            _basePriceValueSource.Dispose();
            base.Dispose();
        }
    }
}
