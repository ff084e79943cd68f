using Core.Container.Attributes;
using Mobile.Domain.Trade.Calculations;

namespace Mobile.Domain.Trade.Calculations
{
    /// <summary>
    /// Swap, commissions and the conversion fee are signed amounts (a charge is negative), so the net
    /// profit is their sum with the gross profit.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IProfitCalculationService))]
    public class ProfitCalculationServiceImplementation : IProfitCalculationService
    {
        public decimal CalculateNetProfit(decimal grossProfit, decimal swap, Commissions commissions, decimal pnlConversionFee)
        {
            return grossProfit + swap + (commissions?.TotalCommission ?? 0m) + pnlConversionFee;
        }

        /// <summary>
        /// A volume earns the price difference per unit; a stake earns its amount per pip.
        /// </summary>
        public decimal CalculateGrossProfitInDepositAsset(Traders.TradeSide tradeSide, decimal closePrice, decimal entryPrice, Mobile.Domain.Sizes.Size size,
            decimal quoteToDepositConversionRate, int depositDigits, int pipPosition)
        {
            var difference = tradeSide == Traders.TradeSide.Buy ? closePrice - entryPrice : entryPrice - closePrice;
            var profitInQuoteAsset = size.Kind == Mobile.Domain.Sizes.DomainSizeKind.Volume
                ? difference * size.Volume
                : difference * size.Stake * (decimal)System.Math.Pow(10, pipPosition);
            return System.Math.Round(profitInQuoteAsset * quoteToDepositConversionRate, depositDigits, System.MidpointRounding.AwayFromZero);
        }

        public decimal? CalculatePnlConversionFee(Mobile.Domain.Symbols.IAsset quoteAsset, Mobile.Domain.Symbols.IAsset depositAsset,
            decimal? grossProfit, decimal pnlConversionFeeRate)
        {
            if (!grossProfit.HasValue)
                return null;

            if (quoteAsset != null && depositAsset != null && quoteAsset.Name == depositAsset.Name)
                return 0m;

            return -System.Math.Abs(grossProfit.Value) * pnlConversionFeeRate;
        }
    }
}
