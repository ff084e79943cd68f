/*
 * Accepts the show-status-panel setting as a boolean.
 */
namespace Mobile.ViewModels.Controls.BalanceLine
{
	public interface IBalanceLineShowStatusPanelSettingReceiverService
	{
		void SetShowStatusPanelSetting(bool value);
	}
}
