/*
 * Shows popup notifications one at a time and holds later ones in a first-in-first-out queue.
 * TryAdd refuses notifications that the trading aggregation filter accepts. It makes the first
 * remaining one current by wrapping it through the factory, and queues the rest. Remove either
 * retires the current wrapper and promotes the next queued notification, or drops a queued one.
 * The current wrapper lives in a thread-safe field whose change callback marks it shown and
 * refreshes bindings. StateChanged is raised both when the wrapper is replaced and when the
 * current wrapper's own state changes.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.PopupNotifications;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Notifications.Aggregation.Trading;
using Mobile.Domain.Extensions;
using Core.Container;
using Core.Binding.Core;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Notifications.Aggregation.NotificationsQueue
{
    public sealed class NotificationsQueueViewModel : ViewModel, INotificationsQueueViewModel
    {
        private readonly IAggregatedTradingNotificationsFilter _aggregatedTradingNotificationsFilter;
        private readonly IMobileThreadSafeField<INotificationThreadSafeWrapperViewModel> _currentNotification;
        private readonly IFactory<IPopupNotification, INotificationThreadSafeWrapperViewModel> _notificationThreadSafeWrapperViewModelFactory;
        /// <summary>
        /// Holds raw notifications; a wrapper is created only when one becomes current. Items wait
        /// here only while a current notification exists.
        /// </summary>
        private readonly LinkedList<IPopupNotification> _notificationQueue = new LinkedList<IPopupNotification>();

        public NotificationsQueueViewModel(
            IAggregatedTradingNotificationsFilter aggregatedTradingNotificationsFilter,
            IFactory<IPopupNotification, INotificationThreadSafeWrapperViewModel> notificationThreadSafeWrapperViewModelFactory)
        {
            _aggregatedTradingNotificationsFilter = aggregatedTradingNotificationsFilter;
            _notificationThreadSafeWrapperViewModelFactory = notificationThreadSafeWrapperViewModelFactory;
            _currentNotification = MobileThreadSafeFields.CreateMutable<INotificationThreadSafeWrapperViewModel>(this, null, OnCurrentNotificationChanged);
            CloseCommand = new MobileRelayCommand(Close);
        }

        public IMobileCommand CloseCommand { get; }

        public event Action StateChanged;

        /// <summary>
        /// With nothing current, the queue reports Hidden.
        /// </summary>
        public PopupNotificationState State => CurrentNotification?.State ?? PopupNotificationState.Hidden;

        public bool IsEmpty => CurrentNotification == null;

        public INotificationThreadSafeWrapperViewModel CurrentNotification
        {
            get
            {
                return _currentNotification.Get();
            }

            private set
            {
                // The old wrapper's handler is removed before the swap, so a replaced notification
                // can no longer raise this queue's StateChanged.
                UnsubscribeFromNotification(CurrentNotification);

                // The field was created with OnCurrentNotificationChanged as its change callback.
                _currentNotification.Set(value, nameof(CurrentNotification));

                SubscribeToNotification(CurrentNotification);

                StateChanged.Raise();
            }
        }

        public bool TryAdd(IPopupNotification notification)
        {
            // Aggregable trade notifications belong to the aggregated view model, so false lets
            // the caller route them there.
            if (_aggregatedTradingNotificationsFilter.CanAggregate(notification))
            {
                return false;
            }

            if (!IsEmpty)
            {
                _notificationQueue.AddLast(notification);
                return true;
            }

            CurrentNotification = _notificationThreadSafeWrapperViewModelFactory.Create(notification);

            return true;
        }

        public void Remove(IPopupNotification notification)
        {
            // Example: with A current and B and C queued, removing A disposes A's wrapper, makes B
            // current and leaves C queued; removing C instead only drops it from the queue.
            if (CurrentNotification.IsMyNotification(notification))
            {
                CurrentNotification.Dispose();

                var nextNotification = DequeueNextNotification();
                // When the queue is empty this sets null, so IsEmpty becomes true and State falls
                // back to Hidden.
                CurrentNotification = nextNotification == null ? null : _notificationThreadSafeWrapperViewModelFactory.Create(nextNotification);
            }
            else
            {
                _notificationQueue.Remove(notification);
            }
        }

        private void UnsubscribeFromNotification(INotificationThreadSafeWrapperViewModel notification)
        {
            if (notification != null)
            {
                notification.StateChanged -= OnNotificationStateChanged;
            }
        }

        private void SubscribeToNotification(INotificationThreadSafeWrapperViewModel notification)
        {
            if (notification != null)
            {
                notification.StateChanged += OnNotificationStateChanged;
            }
        }

        private void OnNotificationStateChanged()
        {
            StateChanged.Raise();
        }

        private void OnCurrentNotificationChanged(INotificationThreadSafeWrapperViewModel newValue)
        {
            newValue?.OnShown();
            RaiseAllPropertiesChanged();
        }

        private void Close()
        {
            CurrentNotification.CloseNotificationImmediately();
        }

        /// <summary>
        /// Takes the oldest queued notification, or null when none are waiting.
        /// </summary>
        private IPopupNotification DequeueNextNotification()
        {
            var first = _notificationQueue.First;
            if (first == null)
            {
                return null;
            }

            _notificationQueue.RemoveFirst();
            return first.Value;
        }

        #region IDisposable

        public void Dispose()
        {   
            CloseCommand.Dispose();
            _currentNotification.Dispose();
        }

        #endregion
    }
}
