/*
 * Computes, for an open position, the minimal stop-loss, take-profit or guaranteed-stop-loss
 * distance in pips through the distance calculation service. The abstract base calls Invalidate on
 * every symbol change, symbol update, quote change or position change. Each subclass supplies only
 * the raw minimal distance and the base price for the position's trade side. The guaranteed
 * variant also follows a current-distance source.
 */
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// The minimal protection distance in pips of an open position, measured from the symbol's current
    /// price on the position's side; null when there is no position or symbol or no minimum.
    /// </summary>
    public abstract class ModifyMarketOrderMinDistanceValueSource : ValueSourcePerDependency<decimal?>
    {
        protected readonly ISymbolContext SymbolContext;
        private readonly IPositionContext _positionContext;
        private readonly IDistanceCalculationService _distanceCalculationService;

        protected ModifyMarketOrderMinDistanceValueSource(ISymbolContext symbolContext, IPositionContext positionContext,
            IDistanceCalculationService distanceCalculationService)
            : base(ThreadKind.Main)
        {
            SymbolContext = symbolContext;
            _positionContext = positionContext;
            _distanceCalculationService = distanceCalculationService;

            // Every event that can move the symbol, its settings, its quotes or the position is
            // routed to Invalidate, and Dispose removes exactly these five handlers.
            SymbolContext.ValueChanged += Invalidate;
            SymbolContext.Updated += Invalidate;
            SymbolContext.QuotesChanged += OnQuotesChanged;
            _positionContext.ValueChanged += Invalidate;
            _positionContext.PositionUpdated += Invalidate;
        }

        /// <summary>
        /// Raw minimal distance from the symbol, passed to the distance calculation service
        /// together with the base price.
        /// </summary>
        protected abstract decimal GetMinDistance(ISymbol symbol);

        /// <summary>
        /// Price the distance is measured from for the given side; a null here is passed straight
        /// to the service.
        /// </summary>
        protected abstract decimal? GetBasePrice(ISymbol symbol, TradeSide tradeSide);

        /// <summary>
        /// Adapts the QuotesChanged signature; the quote type is ignored, so a change of any quote
        /// type invalidates.
        /// </summary>
        void OnQuotesChanged(QuoteType quoteType)
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            var symbol = SymbolContext.Value;
            var position = _positionContext.Value;
            if (symbol == null || position == null)
            {
                return null;
            }

            // The position supplies only its trade side; the subclass decides which minimal
            // distance and base price apply.
            return _distanceCalculationService.CalculateMinDistanceInPips(symbol, GetMinDistance(symbol),
                GetBasePrice(symbol, position.TradeSide));
        }

        public override void Dispose()
        {
            // Removes the same handlers the constructor added, so the contexts keep no reference
            // to a disposed source.
            SymbolContext.ValueChanged -= Invalidate;
            SymbolContext.Updated -= Invalidate;
            SymbolContext.QuotesChanged -= OnQuotesChanged;
            _positionContext.ValueChanged -= Invalidate;
            _positionContext.PositionUpdated -= Invalidate;
            base.Dispose();
        }
    }

    /// <summary>
    /// Stop-loss variant: the symbol's minimal stop-loss distance, measured from its stop-loss base
    /// price.
    /// </summary>
    public class StopLossModifyMarketOrderMinDistanceValueSource : ModifyMarketOrderMinDistanceValueSource
    {
        public StopLossModifyMarketOrderMinDistanceValueSource(ISymbolContext symbolContext, IPositionContext positionContext,
            IDistanceCalculationService distanceCalculationService)
            : base(symbolContext, positionContext, distanceCalculationService)
        {
        }

        protected override decimal GetMinDistance(ISymbol symbol)
        {
            return symbol.MinStopLossDistance;
        }

        protected override decimal? GetBasePrice(ISymbol symbol, TradeSide tradeSide)
        {
            return symbol.GetStopLossBasePrice(tradeSide)?.Value;
        }
    }

    /// <summary>
    /// Take-profit variant: the symbol's minimal take-profit distance, measured from its
    /// take-profit base price.
    /// </summary>
    public class TakeProfitModifyMarketOrderMinDistanceValueSource : ModifyMarketOrderMinDistanceValueSource
    {
        public TakeProfitModifyMarketOrderMinDistanceValueSource(ISymbolContext symbolContext, IPositionContext positionContext,
            IDistanceCalculationService distanceCalculationService)
            : base(symbolContext, positionContext, distanceCalculationService)
        {
        }

        protected override decimal GetMinDistance(ISymbol symbol)
        {
            return symbol.MinTakeProfitDistance;
        }

        protected override decimal? GetBasePrice(ISymbol symbol, TradeSide tradeSide)
        {
            return symbol.GetTakeProfitBasePrice(tradeSide)?.Value;
        }
    }

    /// <summary>
    /// Uses the symbol's current guaranteed stop-loss distance while it is known, else the symbol's setting.
    /// </summary>
    public class GuaranteedStopLossModifyMarketOrderMinDistanceValueSource : ModifyMarketOrderMinDistanceValueSource
    {
        /// <summary>
        /// Per-symbol current guaranteed stop-loss distance; this class creates it and disposes it
        /// in Dispose.
        /// </summary>
        private readonly IValueSourcePerDependency<decimal?> _currentGslDistanceValueSource;

        public GuaranteedStopLossModifyMarketOrderMinDistanceValueSource(ISymbolContext symbolContext, IPositionContext positionContext,
            IDistanceCalculationService distanceCalculationService,
            ICurrentGslDistanceValueSourceWrapperFactory currentGslDistanceValueSourceWrapperFactory)
            : base(symbolContext, positionContext, distanceCalculationService)
        {
            _currentGslDistanceValueSource = currentGslDistanceValueSourceWrapperFactory.Create(symbolContext);
            // Changes in this source also invalidate this value, because GetMinDistance reads it.
            _currentGslDistanceValueSource.Invalidated += Invalidate;
        }

        protected override decimal GetMinDistance(ISymbol symbol)
        {
            // For example, a current distance of 15 wins over a setting of 10; when the current
            // value is null, 10 is used.
            return _currentGslDistanceValueSource.Value ?? symbol.MinGuaranteedStopLossDistance;
        }

        protected override decimal? GetBasePrice(ISymbol symbol, TradeSide tradeSide)
        {
            // Guaranteed stop loss uses the same base price as an ordinary stop loss.
            return symbol.GetStopLossBasePrice(tradeSide)?.Value;
        }

        public override void Dispose()
        {
            // Unhooks the inner source before disposing it, then lets the base unhook the
            // contexts.
            _currentGslDistanceValueSource.Invalidated -= Invalidate;
            _currentGslDistanceValueSource.Dispose();
            base.Dispose();
        }
    }
}
