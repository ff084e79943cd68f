using System;

namespace Mobile.Domain.Sizes
{
    public enum UISizeKind
    {
        Stake,
        Lot,
        Volume,
        Units,
        Unit,
        Amount,
        FakeStakes,
        DecimalUnits,
        FakeStake,
        Lots,
    }
}
