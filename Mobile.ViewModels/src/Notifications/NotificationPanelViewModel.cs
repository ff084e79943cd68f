/*
 * Keeps the notification panel's list of popup notification view models in step with an
 * aggregator's Added, Removed and BroughtIntoView events, and exposes whether the panel is visible
 * and its combined state. A set of active notifications records which notifications the panel
 * holds. Each incoming notification is first offered to the existing aggregated view models, and
 * it gets its own view model from the factory only when none of them accepts it. Creating or
 * removing a view model, a view model state change and a navigation type change all lead to
 * InvalidateViewProperties, which recomputes IsVisible and State. Handlers assert the main thread,
 * and Dispose detaches the constructor's subscriptions and the StateChanged hooks of the remaining
 * view models.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.PopupNotifications;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Notifications.Aggregation;
using Mobile.ViewModels.Notifications.Factories;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Notifications
{
    [Export(InstanceKind.Transient, typeof(INotificationPanelViewModel))]
    public sealed class NotificationPanelViewModel : ViewModel, INotificationPanelViewModel
    {
        private readonly IAggregatedNotificationStateCalculator _aggregatedNotificationStateCalculator;
        private readonly IMobileNotificationAggregator _notificationAggregator;
        private readonly ObservableCollection<INotificationViewModel> _notificationsCollection;
        private readonly INotificationViewModelsFactory _notificationViewModelsFactory;
        private readonly ITopViewModelService _topViewModelService;
        private readonly IBackStackInformationService _backStackInformationService;

        /// <summary>
        /// Notifications currently treated as active, including ones absorbed into an aggregated
        /// view model; being a set, adding the same notification twice keeps a single entry.
        /// </summary>
        private readonly HashSet<IPopupNotification> _activeNotifications = new HashSet<IPopupNotification>();
        private bool _isVisible;
        private PopupNotificationState _state;

        public NotificationPanelViewModel(IMobileNotificationAggregator notificationAggregator,
            INotificationViewModelsFactory notificationViewModelsFactory,
            IChartSettingsPersistenceService chartSettingsPersistenceService,
            ITopViewModelService topViewModelService,
            IAggregatedNotificationStateCalculator aggregatedNotificationStateCalculator,
            IBackStackInformationService backStackInformationService)
        {
            _notificationAggregator = notificationAggregator;
            _notificationViewModelsFactory = notificationViewModelsFactory;
            _topViewModelService = topViewModelService;
            _aggregatedNotificationStateCalculator = aggregatedNotificationStateCalculator;
            _backStackInformationService = backStackInformationService;

            _notificationsCollection = new ObservableCollection<INotificationViewModel>();
            // Views bind to this UI-thread wrapper over the private collection, while all
            // mutations go through _notificationsCollection; Dispose disposes the wrapper.
            Notifications = _notificationsCollection.AsUIThreadCollection();
            _notificationAggregator.Added += AddNotification;
            _notificationAggregator.Removed += RemoveNotification;
            _notificationAggregator.BroughtIntoView += OnNotificationBroughtIntoView;
            // InvalidateViewProperties consults the back stack, so a change in the top navigatable
            // view model type triggers a recompute of visibility.
            _topViewModelService.TypeOfNavigatableViewModelChanged += InvalidateViewProperties;
        }

        #region INotificationPanelViewModel Members

        public UIThreadCollection<INotificationViewModel> Notifications { get; }

        public bool IsVisible
        {
            get => _isVisible;
            private set
            {
                // Equal values return early so a no-op set raises no PropertyChanged; the State
                // setter does the same.
                if (_isVisible == value)
                {
                    return;
                }
                _isVisible = value;
                RaisePropertyChanged(nameof(IsVisible));
            }
        }

        public PopupNotificationState State
        {
            get => _state;
            private set
            {
                if (_state == value)
                {
                    return;
                }

                _state = value;

                RaisePropertyChanged(nameof(State));
            }
        }

        #endregion

        /// <summary>
        /// An already active notification only needs visibility and state recomputed; an unknown
        /// one goes through the full AddNotification path, so bringing an unseen notification into
        /// view adds it.
        /// </summary>
        private void OnNotificationBroughtIntoView(IPopupNotification notification)
        {
            ThreadAssert.IsMain();

            if (!_activeNotifications.Contains(notification))
            {
                AddNotification(notification);
                return;
            }
            InvalidateViewProperties();
        }

        private void AddNotification(IPopupNotification notification)
        {
            ThreadAssert.IsMain();

            // Added before the sweep below; the sweep skips this notification by reference, so
            // only other lowest-priority notifications are removed, even when the new one is
            // lowest priority too.
            _activeNotifications.Add(notification);

            RemoveAllLowestPriorityNotificationsExcept(notification);

            // The first aggregated view model whose TryAdd accepts the notification absorbs it and
            // the method returns, so no new view model is created and nothing after the loop runs.
            foreach (var aggregatedNotification in _notificationsCollection.OfType<IAggregatedNotificationViewModel>())
            {
                if (!aggregatedNotification.TryAdd(notification))
                {
                    continue;
                }
                return;
            }

            // No aggregate took it, so it gets its own view model, whose StateChanged is hooked so
            // state changes recompute the panel; RemoveNotification and Dispose unhook it again.
            var notificationViewModel = _notificationViewModelsFactory.Create(notification);
            notificationViewModel.StateChanged += OnNotificationStateChanged;
            _notificationsCollection.Add(notificationViewModel);
            InvalidateViewProperties();
        }

        private void RemoveAllLowestPriorityNotificationsExcept(IPopupNotification popupNotification)
        {
            // ToList snapshots the matches because RemoveNotification removes from
            // _activeNotifications, and changing a HashSet while enumerating it throws. Example:
            // active {A lowest, B lowest, C} and called with B, so A is removed and B and C stay.
            var actual = _activeNotifications.Where(x => x.LowestPriority && x != popupNotification).ToList();
            foreach (var obj in actual)
            {
                RemoveNotification(obj);
            }
        }

        private void OnNotificationStateChanged()
        {
            InvalidateViewProperties();
        }

        private void RemoveNotification(IPopupNotification notification)
        {
            ThreadAssert.IsMain();

            _activeNotifications.Remove(notification);

            // Iterates a copy because empty view models are removed from _notificationsCollection
            // inside the loop. Every view model is asked to drop the notification, so one held by
            // an aggregate is taken out of it too, and a view model left empty is unhooked,
            // removed and disposed if disposable.
            foreach (var notificationViewModel in _notificationsCollection.ToArray())
            {
                notificationViewModel.Remove(notification);
                if (!notificationViewModel.IsEmpty)
                {
                    continue;
                }
                notificationViewModel.StateChanged -= OnNotificationStateChanged;
                _notificationsCollection.Remove(notificationViewModel);
                notificationViewModel.DisposeIfDisposable();
            }
            // Runs even when no view model held the notification.
            InvalidateViewProperties();
        }

        private void InvalidateViewProperties()
        {
            ThreadAssert.IsMain();

            // Visible only when at least one view model exists and nothing on the back stack is
            // assignable to IAuthenticationViewModelBase; for example, two notifications with an
            // authentication screen on the back stack still give false.
            IsVisible = _notificationsCollection.Count > 0 &&
                        !_backStackInformationService.ContainsAnyAssignableType(new Type[] { typeof(IAuthenticationViewModelBase)});

            // The calculator gets a snapshot of each view model's State in collection order; with
            // no view models it receives an empty array.
            var aggregatedState = _aggregatedNotificationStateCalculator.Calculate(_notificationsCollection.Select(model => model.State).ToArray());
            State = aggregatedState;
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            // Unhooks and disposes the view models still in the collection, then detaches the four
            // constructor subscriptions so the aggregator and navigation service stop calling this
            // instance; the collection itself is not cleared.
            foreach (var notificationViewModel in _notificationsCollection)
            {
                notificationViewModel.StateChanged -= OnNotificationStateChanged;
                notificationViewModel.DisposeIfDisposable();
            }
            _notificationAggregator.Added -= AddNotification;
            _notificationAggregator.Removed -= RemoveNotification;
            _notificationAggregator.BroughtIntoView -= OnNotificationBroughtIntoView;
            _topViewModelService.TypeOfNavigatableViewModelChanged -= InvalidateViewProperties;
            Notifications.Dispose();
        }
    }
}
