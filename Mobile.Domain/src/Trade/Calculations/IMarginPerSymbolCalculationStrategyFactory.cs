/*
 * Picks the margin calculation strategy that matches a given total-margin calculation type.
 */
using System;
using Mobile.Domain.Account;

namespace Mobile.Domain.Trade.Calculations
{
    public interface IMarginPerSymbolCalculationStrategyFactory
    {
        IMarginCalculationStrategy Create(TotalMarginCalculationType totalMarginCalculationType);
    }
}
