/*
 * Groups trading notifications into one view model. It reports the first notification, whether
 * there are more, the success and error counts, and one combined state. TryAdd accepts only what
 * the trading filter allows, wraps the first accepted notification through the factory, and
 * recomputes every derived property. Two-state notifications are also watched, so their later
 * state changes trigger the same recompute. Remove only marks notifications as removed, and the
 * view model reports empty once all of them are marked. Close asks the popup service to close
 * every grouped notification at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.PopupNotifications;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.Domain.Extensions;
using Core.Container;
using Core.Binding.Core;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Notifications.Aggregation.Trading
{
    public sealed class AggregatedTradingNotificationViewModel : ViewModel, IAggregatedTradingNotificationViewModel
    {
        private readonly IAggregatedNotificationStateCalculator _aggregatedNotificationStateCalculator;
        /// <summary>
        /// A set, so the counts are taken over distinct notifications.
        /// </summary>
        private readonly HashSet<IPopupNotification> _aggregatedNotifications = new HashSet<IPopupNotification>();
        private readonly IAggregatedTradingNotificationsFilter _filter;
        private readonly IFactory<IPopupNotification, INotificationThreadSafeWrapperViewModel> _notificationThreadSafeWrapperViewModelFactory;
        private readonly IPopupNotificationService _popupNotificationService;
        /// <summary>
        /// Removed notifications stay in the aggregated set and still count in the totals; this
        /// list is used only for comparison with that set to decide IsEmpty.
        /// </summary>
        private readonly List<IPopupNotification> _removedNotifications = new List<IPopupNotification>();

        public AggregatedTradingNotificationViewModel(
            IAggregatedTradingNotificationsFilter filter,
            IAggregatedNotificationStateCalculator aggregatedNotificationStateCalculator,
            IPopupNotificationService popupNotificationService,
            IFactory<IPopupNotification, INotificationThreadSafeWrapperViewModel> notificationThreadSafeWrapperViewModelFactory)
        {
            _filter = filter;
            _aggregatedNotificationStateCalculator = aggregatedNotificationStateCalculator;
            _popupNotificationService = popupNotificationService;
            _notificationThreadSafeWrapperViewModelFactory = notificationThreadSafeWrapperViewModelFactory;
            CloseCommand = new MobileRelayCommand(Close);
        }

        public bool IsEmpty { get; private set; }

        public INotificationThreadSafeWrapperViewModel FirstNotification { get; private set; }

        public bool HasMultipleNotifications { get; private set; }

        public bool HasSucceededOrders { get; private set; }

        public int SucceededOrdersCount { get; private set; }

        public bool HasErrors { get; private set; }

        public int ErrorsCount { get; private set; }

        public PopupNotificationState State { get; private set; }

        public IMobileCommand CloseCommand { get; }

        public event Action StateChanged;

        public bool TryAdd(IPopupNotification notification)
        {
            if (!_filter.CanAggregate(notification))
            {
                return false;
            }

            IsEmpty = false;

            // Only the first accepted notification gets a wrapper; later ones only set
            // HasMultipleNotifications.
            if (FirstNotification == null)
            {
                FirstNotification = _notificationThreadSafeWrapperViewModelFactory.Create(notification);
            }
            else
            {
                HasMultipleNotifications = true;
            }

            _aggregatedNotifications.Add(notification);
            UpdateProperties();
            RaiseAllPropertiesChanged();

            if (notification is ITwoStatePopupNotification twoStatePopupNotification)
            {
                twoStatePopupNotification.StateChanged += OnStateChanged;
            }

            // Each accepted notification is marked shown as soon as it joins the group.
            notification.OnShown();
            return true;
        }

        public void Remove(IPopupNotification notification)
        {
            if (!_aggregatedNotifications.Contains(notification))
            {
                return;
            }

            _removedNotifications.Add(notification);

            // SetEquals ignores duplicates and order. Example: with a and b grouped, removing a
            // leaves IsEmpty false, and then removing b makes it true.
            IsEmpty = _aggregatedNotifications.SetEquals(_removedNotifications);
        }

        private void Close()
        {
            foreach (var notification in _aggregatedNotifications)
            {
                _popupNotificationService.CloseNotificationImmediately(notification);
            }
        }

        private void UpdateProperties()
        {
            HasErrors = false;
            HasSucceededOrders = false;

            ErrorsCount = 0;
            SucceededOrdersCount = 0;

            // InProgress, Hidden and HasWarnings all count as succeeded orders, HasErrors counts
            // as an error, and ProgressFinished counts as neither. Example: Hidden, HasErrors and
            // InProgress give two succeeded, one error and a combined HasErrors state.
            foreach (var notification in _aggregatedNotifications)
            {
                switch (notification.State)
                {
                    case PopupNotificationState.InProgress:
                    case PopupNotificationState.Hidden:
                    case PopupNotificationState.HasWarnings:
                        HasSucceededOrders = true;
                        ++SucceededOrdersCount;
                        break;
                    case PopupNotificationState.HasErrors:
                        HasErrors = true;
                        ++ErrorsCount;
                        break;
                }
            }

            // The combined state comes from the shared calculator, applied to the same states
            // counted above.
            var states = _aggregatedNotifications.Select(notification => notification.State).ToArray();
            State = _aggregatedNotificationStateCalculator.Calculate(states);

            StateChanged.Raise();
        }

        /// <summary>
        /// Raised by a two-state notification whose state changes after it was added; it recomputes
        /// the counts and the combined state.
        /// </summary>
        private void OnStateChanged(ITwoStatePopupNotification sender)
        {
            UpdateProperties();
            RaiseAllPropertiesChanged();
        }

        #region IDisposable Members

        public void Dispose()
        {
            CloseCommand.Dispose();
            FirstNotification?.Dispose();
            // Only two-state notifications were subscribed in TryAdd, so only they are
            // unsubscribed here.
            foreach (var twoStatePopupNotification in _aggregatedNotifications.OfType<ITwoStatePopupNotification>())
            {
                twoStatePopupNotification.StateChanged -= OnStateChanged;
            }
        }

        #endregion
    }
}
