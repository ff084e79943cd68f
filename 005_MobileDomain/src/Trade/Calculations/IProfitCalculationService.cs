using Mobile.Domain.Trade.Calculations;

namespace Mobile.Domain.Trade.Calculations
{
    public interface IProfitCalculationService
    {
        decimal CalculateNetProfit(decimal grossProfit, decimal swap, Commissions commissions, decimal pnlConversionFee);

        /// <summary>
        /// The profit of closing at closePrice, converted by the quote-to-deposit rate and rounded to the
        /// deposit digits.
        /// </summary>
        decimal CalculateGrossProfitInDepositAsset(Traders.TradeSide tradeSide, decimal closePrice, decimal entryPrice, Mobile.Domain.Sizes.Size size,
            decimal quoteToDepositConversionRate, int depositDigits, int pipPosition);
    }
}
