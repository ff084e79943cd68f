/*
 * One swap calculation: charged and current swap, time and deposit currency.
 */
using System;

namespace Mobile.Domain.NewPositions
{
    public interface ISwapCalculationRecord
    {
        decimal ChargedSwap { get; }

        decimal CurrentSwap { get; }

        DateTime DateTime { get; }

        string DepositCurrency { get; }
    }
}
