/*
 * Produces the symbol's current minimum guaranteed stop loss distance as a value that is
 * recalculated when the symbol changes. It listens to the two symbol events that affect the
 * result, and Dispose removes both handlers before the base is disposed.
 */
using Core.Tools.Threading;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources
{
    public class CurrentGslDistanceValueSource : ValueSourcePerDependency<decimal?>, ICurrentGslDistanceValueSource
    {
        private readonly ISymbol _symbol;

        public CurrentGslDistanceValueSource(ISymbol symbol) : base(ThreadKind.Main)
        {
            _symbol = symbol;
            // Each of these events marks the value stale, so the next read runs CalculateValue
            // again.
            _symbol.MinGuaranteedStopLossDistanceChanged += Invalidate;
            _symbol.IsGuaranteedStopLossAllowedChanged += Invalidate;
        }

        protected override decimal? CalculateValue()
        {
            // Null means no guaranteed distance applies: it is returned when guaranteed stops are
            // not allowed, or when the distance is 0 or less, so allowed with a distance of 0 also
            // gives null.
            if (!_symbol.IsGuaranteedStopLossAllowed || _symbol.MinGuaranteedStopLossDistance <= 0)
            {
                return null;
            }

            return _symbol.MinGuaranteedStopLossDistance;
        }

        /// <summary>
        /// Removing the handlers stops the symbol from calling Invalidate on a disposed source.
        /// </summary>
        public override void Dispose()
        {
            _symbol.MinGuaranteedStopLossDistanceChanged -= Invalidate;
            _symbol.IsGuaranteedStopLossAllowedChanged -= Invalidate;
            base.Dispose();
        }
    }
}
