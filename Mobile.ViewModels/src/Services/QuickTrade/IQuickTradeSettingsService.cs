/*
 * Groups the market range, stop-loss and take-profit settings for quick trade.
 */
namespace Mobile.ViewModels.Services.QuickTrade
{
	public interface IQuickTradeSettingsService
	{
		IQuickTradeMarketRangeSettingsService MarketRange { get; }
		IQuickTradeStopLossSettingsService StopLoss { get; }
		IQuickTradeTakeProfitSettingsService TakeProfit { get; }
	}
}
