/*
 * A disposable notification view model that can absorb further notifications. TryAdd reports
 * whether a notification was accepted.
 */
using System;
using Mobile.Domain.PopupNotifications;

namespace Mobile.ViewModels.Notifications.Aggregation
{
    public interface IAggregatedNotificationViewModel: INotificationViewModel, IDisposable
    {
        bool TryAdd(IPopupNotification notification);
    }
}
