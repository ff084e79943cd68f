/*
 * Reports the show-status-panel setting, with an event raised when it changes.
 */
using System;

namespace Mobile.ViewModels.Controls.BalanceLine
{
	public interface IBalanceLineShowStatusPanelSettingReporterService
	{
		bool ShowStatusPanelSetting { get; }
		event Action ShowStatusPanelSettingChanged;
	}
}
