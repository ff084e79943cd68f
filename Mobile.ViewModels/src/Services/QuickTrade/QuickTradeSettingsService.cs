/*
 * Bundles the market range, stop-loss and take-profit settings services behind one object and
 * hands back the exact instances it was given.
 */
namespace Mobile.ViewModels.Services.QuickTrade
{
    public class QuickTradeSettingsService : IQuickTradeSettingsService
    {
        /// <summary>
        /// Stores the three services as given; the getters never replace them.
        /// </summary>
        public QuickTradeSettingsService(IQuickTradeMarketRangeSettingsService marketRange, IQuickTradeStopLossSettingsService stopLoss,
            IQuickTradeTakeProfitSettingsService takeProfit)
        {
            MarketRange = marketRange;
            StopLoss = stopLoss;
            TakeProfit = takeProfit;
        }

        public IQuickTradeMarketRangeSettingsService MarketRange { get; }

        public IQuickTradeStopLossSettingsService StopLoss { get; }

        public IQuickTradeTakeProfitSettingsService TakeProfit { get; }
    }
}
