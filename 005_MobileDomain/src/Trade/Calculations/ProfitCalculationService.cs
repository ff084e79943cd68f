using Core.Container.Attributes;
using Mobile.Domain.Trade.Calculations;

namespace Mobile.Domain.Trade.Calculations
{
    /// <summary>
    /// Swap, commissions and the conversion fee are signed amounts (a charge is negative), so the net
    /// profit is their sum with the gross profit.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IProfitCalculationService))]
    public class ProfitCalculationService : IProfitCalculationService
    {
        public decimal CalculateNetProfit(decimal grossProfit, decimal swap, Commissions commissions, decimal pnlConversionFee)
        {
            return grossProfit + swap + (commissions?.TotalCommission ?? 0m) + pnlConversionFee;
        }
    }
}
