/*
 * Notification settings for the selected trade account: an account selector, email alerts, margin
 * call alerts and a flag for showing the margin calls title; disposable.
 */
using Mobile.ViewModels.Accounts.Selector;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Settings.Alerts
{
	public interface ICurrentTradeAccountNotificationsSettingsViewModel : IDisposable
	{
		ILinkedAccountsSelectorViewModel TradeAccountsViewModel { get; }
		IEnumerable<IEmailAlertViewModel> Alerts { get; }
		IEnumerable<IMarginCallEmailAlertViewModel> MarginCallAlerts { get; }
		bool ShowMarginCallsTitle { get; }
	}
}
