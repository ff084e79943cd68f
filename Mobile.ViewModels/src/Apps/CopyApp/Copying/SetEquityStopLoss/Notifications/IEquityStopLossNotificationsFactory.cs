/*
 * Builds the popup shown after an equity threshold is set, from the result plus the provider name,
 * deposit currency and digit count used for amounts.
 */
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss.Notifications
{
	public interface IEquityStopLossNotificationsFactory
	{
		IPopupNotification CreateResultNotification(SetEquityThresholdResult setEquityThresholdResult, string strategyProviderName, string depositCurrency, int currencyDigits);
	}
}
