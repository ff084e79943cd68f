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

        /// <summary>
        /// The fee (negative) for converting the gross profit from the quote asset to the deposit
        /// asset: 0 when they are the same asset, null while the gross profit is unknown.
        /// </summary>
        decimal? CalculatePnlConversionFee(Mobile.Domain.Symbols.IAsset quoteAsset, Mobile.Domain.Symbols.IAsset depositAsset,
            decimal? grossProfit, decimal pnlConversionFeeRate);
    }
}
