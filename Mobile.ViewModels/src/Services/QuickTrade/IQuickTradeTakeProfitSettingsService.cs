/*
 * Take-profit settings: the inherited pips plus an enabled flag.
 */
namespace Mobile.ViewModels.Services.QuickTrade
{
	public interface IQuickTradeTakeProfitSettingsService : IQuickTradePipsSettingsService
	{
		bool IsEnabled { get; set; }
	}
}
