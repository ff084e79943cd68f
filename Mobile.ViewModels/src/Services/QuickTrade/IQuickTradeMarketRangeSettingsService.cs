/*
 * Read-only market range settings: an enabled flag and the slippage in pips.
 */
namespace Mobile.ViewModels.Services.QuickTrade
{
	public interface IQuickTradeMarketRangeSettingsService
	{
		bool IsEnabled { get; }
		decimal SlippageInPipsDecimal { get; }
	}
}
