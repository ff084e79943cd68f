using System;
using Mobile.Domain.Trade.Calculations;

namespace Mobile.Domain.Trading.Positions
{
    public interface IMarginCalculationStrategyProvider
    {
        /// <summary>The strategy of the current trading account's total margin calculation type.</summary>
        IMarginCalculationStrategy Strategy { get; }
    }
}
