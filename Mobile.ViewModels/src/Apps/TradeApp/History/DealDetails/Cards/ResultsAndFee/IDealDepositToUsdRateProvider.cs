/*
 * Returns a deal's deposit-to-USD conversion rate as decimal?, so the result may be null.
 */
using Mobile.Domain.Deals;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee
{
    public interface IDealDepositToUsdRateProvider
    {
        decimal? GetToUsdConversionRate(IDeal deal);
    }
}
