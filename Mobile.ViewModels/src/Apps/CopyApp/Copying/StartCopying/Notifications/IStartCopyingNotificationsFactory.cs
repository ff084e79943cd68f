/*
 * Factory for start-copying popups: a success message for a strategy provider, a failure message
 * carrying an error description, and parameterless popups for the amount tooltip, a leverage
 * mismatch, positions opening immediately and the equity stop-loss being applied.
 */
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Notifications
{
	public interface IStartCopyingNotificationsFactory
	{
		IPopupNotification CreateCopyingStartedNotification(IStrategyProvider strategyProvider);

		IPopupNotification CreateCopyingNotStartedNotification(string errorDescription);

		IPopupNotification CreateAmountTooltipNotification();

		IPopupNotification CreateLeveragesMismatchNotification();

		IPopupNotification CreatePositionsWillImmediatelyOpenNotification();

		IPopupNotification CreateEquityStopLossWillBeAppliedNotification();
	}
}
