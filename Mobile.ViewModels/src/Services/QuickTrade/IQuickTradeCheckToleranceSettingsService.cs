/*
 * Tolerance-check setting held as a nullable bool, so it can be left unset.
 */
namespace Mobile.ViewModels.Services.QuickTrade
{
	public interface IQuickTradeCheckToleranceSettingsService
	{
		bool? CheckTolerance { get; set; }
	}
}
