/*
 * Alerts settings tab: per-account notification settings, an email confirmation view model and the
 * account email, plus flags for whether the tab is enabled and whether the confirmation block
 * shows.
 */
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Settings.Alerts
{
	public interface IAlertsSettingsTabViewModel : ITabViewModel
	{
		ICurrentTradeAccountNotificationsSettingsViewModel CurrentTradeAccountNotificationsSettings { get; }
		IEmailConfirmationViewModel EmailConfirmationViewModel { get; }
		string MiriNexIdEmail { get; }
		bool IsEnabled { get; }
		bool ShowEmailConfirmationBlock { get; }
	}
}
