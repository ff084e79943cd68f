/*
 * Derives a copy deal's opening and closing directions from its recorded side, which is taken as
 * the closing side.
 */
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory
{
    public static class CopyDealExtensions
    {
        public static TradeSide GetOpeningDirection(this ICopyDeal deal)
        {
            // Only Buy maps to Sell; every other side maps to Buy.
            return deal.TradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy;
        }

        public static TradeSide GetClosingDirection(this ICopyDeal deal)
        {
            return deal.TradeSide;
        }
    }
}
