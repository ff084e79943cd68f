/*
 * Makes one alert view model per call: stop-out, daily account status, margin call or general.
 * Margin call and general alerts also take a title delegate, and margin call takes the margin call
 * value as well.
 */
using Mobile.Domain.CId.EmailAlerts;
using System;

namespace Mobile.ViewModels.Settings.Alerts
{
	public interface IPushAndEmailAlertViewModelFactory
	{
		IStopOutEmailAlertViewModel CreateStopOutAlertViewModel(ICIdEmailAlert stopOutLevelAlert);

		IMarginCallEmailAlertViewModel CreateMarginCallAlertViewModel(CIdMarginCall marginCall, ICIdEmailAlert alert, Func<string> titleGetter);

		IEmailAlertViewModel CreateAlertViewModel(ICIdEmailAlert alert, Func<string> titleGetter);

		IDailyAccountStatusAlertViewModel CreateDailyAccountStatusAlertViewModel(ICIdEmailAlert alert);
	}
}
