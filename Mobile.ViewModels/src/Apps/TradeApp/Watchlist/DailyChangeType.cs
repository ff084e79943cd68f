/*
 * Three-valued daily change kind: Positive, Negative or Cache.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    public enum DailyChangeType
    {
        Positive,
        Negative,
        Cache,
    }
}
