/*
 * Extends the add-funds notification factory, so it also builds deposit result and amount tooltip
 * popups. It adds a popup for when copying cannot restart and one for a restarted follower.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.PopupNotifications;
using Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.Notifications;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.Notifications
{
    public interface IRestartCopyingNotificationFactory : IAddFundsResultsNotificationFactory
    {
        IPopupNotification CreateCannotRestartCopyingNotification();
        IPopupNotification CreateCopyingRestartedNotification(IFollower follower);
    }
}
