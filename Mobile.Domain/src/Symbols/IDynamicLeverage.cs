using System;
using System.Collections.Generic;

namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// The tiered leverage of a symbol; Updated fires when the server sends new tiers.
    /// </summary>
    public interface IDynamicLeverage
    {
        event Action Updated;

        IEnumerable<DynamicLeverageTier> Tiers { get; }
    }
}
