/*
 * Numbers the trade screen tabs from 0 to 7.
 */
namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    public enum TradeTabs
    {
        Chart = 0,
        Watchlists = 1,
        Positions = 2,
        Orders = 3,
        PriceAlerts = 4,
        History = 5,
        Transactions = 6,
        Bonuses = 7,
        /// <summary>
        /// Watchlist aliases Watchlists, so both names equal 1.
        /// </summary>
        Watchlist = Watchlists,
    }
}
