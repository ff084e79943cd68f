/*
 * Builds the view model that first holds a popup notification. Notifications that the trading
 * filter accepts start a new aggregated trading view model, and all others start a new
 * notification queue. Each new view model is seeded with the notification that caused its creation
 * and then returned, so the caller can offer it later notifications through TryAdd.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Mapper.Attributes;
using Mobile.Domain.PopupNotifications;
using Mobile.ViewModels.Notifications.Aggregation;
using Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue;
using Mobile.ViewModels.Notifications.Aggregation.Trading;

namespace Mobile.ViewModels.Notifications.Factories
{
    [Export(InstanceKind.SingleInstancePerApplication, typeof(INotificationViewModelsFactory))]
    public sealed class NotificationViewModelsFactory : INotificationViewModelsFactory
    {
        private readonly IAggregatedNotificationStateCalculator _aggregatedNotificationStateCalculator;
        private readonly IAggregatedTradingNotificationsFilter _aggregatedTradingNotificationsFilter;
        private readonly IFactory<IPopupNotification, INotificationThreadSafeWrapperViewModel> _notificationThreadSafeWrapperViewModelFactory;
        private readonly IPopupNotificationService _popupNotificationService;

        public NotificationViewModelsFactory(
            IAggregatedTradingNotificationsFilter aggregatedTradingNotificationsFilter,
            IAggregatedNotificationStateCalculator aggregatedNotificationStateCalculator,
            IPopupNotificationService popupNotificationService,
            IFactory<IPopupNotification, INotificationThreadSafeWrapperViewModel> notificationThreadSafeWrapperViewModelFactory)
        {
            _aggregatedTradingNotificationsFilter = aggregatedTradingNotificationsFilter;
            _aggregatedNotificationStateCalculator = aggregatedNotificationStateCalculator;
            _popupNotificationService = popupNotificationService;
            _notificationThreadSafeWrapperViewModelFactory = notificationThreadSafeWrapperViewModelFactory;
        }

        public INotificationViewModel Create(IPopupNotification notification)
        {
            // Both view models use this same filter instance, so seeding always succeeds: the
            // aggregated one accepts exactly what this branch lets through, and the queue refuses
            // exactly that.
            if (_aggregatedTradingNotificationsFilter.CanAggregate(notification))
            {
                var aggregatedTradingNotificationViewModel = new AggregatedTradingNotificationViewModel(
                    _aggregatedTradingNotificationsFilter,
                    _aggregatedNotificationStateCalculator,
                    _popupNotificationService,
                    _notificationThreadSafeWrapperViewModelFactory);

                // The result is not checked, because this branch has already established that the
                // filter accepts the notification.
                aggregatedTradingNotificationViewModel.TryAdd(notification);

                return aggregatedTradingNotificationViewModel;
            }

            // Reached only for notifications the filter rejects; the new queue accepts such a
            // notification and, having nothing current yet, makes it current at once.
            var queueViewModel = new NotificationsQueueViewModel(_aggregatedTradingNotificationsFilter, _notificationThreadSafeWrapperViewModelFactory);
            queueViewModel.TryAdd(notification);
            return queueViewModel;
        }
    }
}
