/*
 * Works out the rate that turns a deal's deposit amounts into USD, or returns null when a needed
 * rate is missing or zero rather than dividing by it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Deals;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee
{
    [Export(typeof(IDealDepositToUsdRateProvider))]
    public class DealDepositToUsdRateProvider : IDealDepositToUsdRateProvider
    {
        public decimal? GetToUsdConversionRate(IDeal deal)
        {
            if (deal.ExecutionPrice == null || deal.ExecutionPrice.Value.Value == decimal.Zero)
                return null;

            var closePositionDetails = deal.ClosePositionDetails;
            // When close details carry a quote-to-deposit rate, the result is base-to-USD divided
            // by that rate and by the execution price, e.g. 1.2 / 0.8 / 1.5 = 1.0.
            if (closePositionDetails != null && closePositionDetails.QuoteToDepositConversionRate != decimal.Zero)
                return deal.BaseToUsdConversionRate / closePositionDetails.QuoteToDepositConversionRate / deal.ExecutionPrice.Value.Value;

            // Otherwise the rate falls back to the margin rate, e.g. 1.2 / 0.6 = 2.0.
            if (deal.MarginRate == null || deal.MarginRate == decimal.Zero)
                return null;

            return deal.BaseToUsdConversionRate / deal.MarginRate.Value;
        }
    }
}
