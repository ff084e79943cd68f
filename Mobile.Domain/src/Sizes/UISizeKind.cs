/*
 * Size display kinds in which several names are aliases sharing one value, such as Units and
 * Volume.
 */
using System;

namespace Mobile.Domain.Sizes
{
    public enum UISizeKind
    {
        Stake,
        Lot,
        Volume,
        Units = Volume,
        Unit = Volume,
        Amount,
        FakeStakes,
        DecimalUnits,
        FakeStake = FakeStakes,
        Lots = Lot,
    }
}
