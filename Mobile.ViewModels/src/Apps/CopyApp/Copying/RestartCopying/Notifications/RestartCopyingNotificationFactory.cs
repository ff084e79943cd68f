/*
 * Extends the add-funds result notifications with two restart-copying popups. One factory
 * therefore covers both the deposit step and the restart step of RestartCopyingService. Both new
 * popups are built through the inherited PopupNotificationFactory.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.Notifications;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying.Notifications
{
    public class RestartCopyingNotificationFactory : AddFundsResultsNotificationFactory, IRestartCopyingNotificationFactory
    {
        public RestartCopyingNotificationFactory(ISingleStatePopupNotificationFactory popupNotificationFactory)
            : base(popupNotificationFactory)
        {
        }

        public IPopupNotification CreateCannotRestartCopyingNotification()
        {
            return PopupNotificationFactory.CreateError(MobileStrings.RestartCopying, MobileStrings.Copy_CannotStartCopying);
        }

        public IPopupNotification CreateCopyingRestartedNotification(IFollower follower)
        {
            return PopupNotificationFactory.CreateSuccess(MobileStrings.Copy_CopyingStarted,
                string.Format(MobileStrings.Copy_YouHaveSuccessfullyStartedCopying_0_Strategy, follower.GetStrategyProviderName()));
        }
    }
}
