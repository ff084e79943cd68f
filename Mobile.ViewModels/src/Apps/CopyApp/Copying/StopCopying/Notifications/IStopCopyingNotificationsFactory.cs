/*
 * Builds stop-copying popups: a result message chosen by whether copying stopped successfully,
 * with the provider name, plus fixed tooltips for equity, both fees and equity stop-loss
 * deactivation.
 */
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StopCopying.Notifications
{
	public interface IStopCopyingNotificationsFactory
	{
		IPopupNotification CreateResultNotification(bool isCopyingStoppedSuccessfully, string strategyProviderName);

		IPopupNotification CreateEquityTooltipNotification();

		IPopupNotification CreatePerformanceFeeTooltipNotification();

		IPopupNotification CreateManagementFeeTooltipNotification();

		IPopupNotification CreateDeactivateEquityStopLossTooltipNotification();
	}
}
