/*
 * One settable pips value, the shared base of the stop-loss and take-profit settings.
 */
namespace Mobile.ViewModels.Services.QuickTrade
{
	public interface IQuickTradePipsSettingsService
	{
		decimal Pips { get; set; }
	}
}
