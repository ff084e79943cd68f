/*
 * Formats an amount of money with precision, with its sign as a prefix.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee
{
    public interface IDealDetailsResultsFormatter
    {
        string FormatWithPrecisionAndPrefixAsSign(decimal money);
    }
}
