using System;

namespace Mobile.Domain.Trade.Calculations
{
    public interface IMarginCalculationService
    {
        /// <summary>
        /// Free margin is equity less the margin in use.
        /// </summary>
        decimal CalculateFreeMargin(decimal equity, decimal margin);
    }
}
