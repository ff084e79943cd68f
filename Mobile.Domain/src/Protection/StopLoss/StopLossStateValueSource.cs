/*
 * Builds a StopLossState from the symbol's current stop-loss fields whenever the base class asks
 * for a value. The main-thread kind is passed to the base.
 */
using Core.Tools.Threading;
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Protection.StopLoss
{
    /// <summary>The stop-loss limits of one symbol, recalculated when the symbol changes them.</summary>
    public class StopLossStateValueSource : ValueSourcePerDependency<StopLossState>, IStopLossStateValueSource
    {
        private readonly ISymbol _symbol;

        public StopLossStateValueSource(ISymbol symbol) : base(ThreadKind.MainThread)
        {
            _symbol = symbol;
            // Only these two symbol events call Invalidate. Whenever the state is recalculated, it
            // is rebuilt from all four symbol fields.
            _symbol.MinGuaranteedStopLossDistanceChanged += Invalidate;
            _symbol.IsGuaranteedStopLossAllowedChanged += Invalidate;
        }

        protected override StopLossState CalculateValue()
        {
            return new StopLossState(_symbol.DistanceType, _symbol.MinStopLossDistance, _symbol.MinGuaranteedStopLossDistance,
                _symbol.IsGuaranteedStopLossAllowed);
        }

        public override void Dispose()
        {
            // Unsubscribes before base disposal, so the symbol no longer holds a reference to this
            // object.
            _symbol.MinGuaranteedStopLossDistanceChanged -= Invalidate;
            _symbol.IsGuaranteedStopLossAllowedChanged -= Invalidate;
            base.Dispose();
        }
    }
}
