/*
 * Stop-loss settings: the inherited pips plus an enabled flag, a trailing flag and an optional
 * trigger method.
 */
using Mobile.Domain.Trading.Protection;

namespace Mobile.ViewModels.Services.QuickTrade
{
	public interface IQuickTradeStopLossSettingsService : IQuickTradePipsSettingsService
	{
		bool IsEnabled { get; set; }
		OrderTriggerMethod? TriggerMethod { get; set; }
		bool IsTrailingStopLoss { get; set; }
	}
}
