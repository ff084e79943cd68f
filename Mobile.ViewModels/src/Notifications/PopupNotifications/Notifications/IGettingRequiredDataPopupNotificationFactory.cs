/*
 * Creates a getting-required-data popup notification tied to a promise of PromiseResult.
 */
using Mobile.Domain.Promises;

namespace Mobile.ViewModels.Notifications.PopupNotifications.Notifications
{
    public interface IGettingRequiredDataPopupNotificationFactory
    {
        IGettingRequiredDataPopupNotification Create(IPromise<PromiseResult> promise);
    }
}
