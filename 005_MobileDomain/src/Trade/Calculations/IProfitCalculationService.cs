using Mobile.Domain.Trade.Calculations;

namespace Mobile.Domain.Trade.Calculations
{
    public interface IProfitCalculationService
    {
        decimal CalculateNetProfit(decimal grossProfit, decimal swap, Commissions commissions, decimal pnlConversionFee);
    }
}
