/*
 * Carries values copied once in the constructor, with no setters. StopLossStateValueSource builds
 * a new instance each time it recalculates rather than changing an existing one.
 */
using System;
using Mobile.Domain.Symbols;

namespace Mobile.Domain.Protection.StopLoss
{
    /// <summary>The stop-loss limits a symbol sets, as one snapshot.</summary>
    public class StopLossState
    {
        public StopLossState(SymbolDistanceType distanceType, decimal minDistance, decimal minGuaranteedDistance, bool isGuaranteedAllowed)
        {
            DistanceType = distanceType;
            MinDistance = minDistance;
            MinGuaranteedDistance = minGuaranteedDistance;
            IsGuaranteedAllowed = isGuaranteedAllowed;
        }

        public SymbolDistanceType DistanceType { get; }

        public decimal MinDistance { get; }

        public decimal MinGuaranteedDistance { get; }

        public bool IsGuaranteedAllowed { get; }
    }
}
