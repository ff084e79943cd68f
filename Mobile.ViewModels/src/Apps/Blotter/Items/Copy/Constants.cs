/*
 * A currency code constant named for total investment amounts in copy blotter items.
 */
namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public static class Constants
    {
        public const string TotalInvestmentCurrencyUsd = "USD";
    }
}
