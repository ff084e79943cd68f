/*
 * Wraps one popup notification as a notification view model whose Caption, Description and State
 * are calculated fields that read the wrapped notification. When the notification implements
 * ITwoStatePopupNotification, its StateChanged refreshes all three fields and then raises this
 * view model's own StateChanged; other notifications never trigger a refresh here. Closing goes to
 * the popup notification service and OnShown to the notification itself.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.PopupNotifications;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Notifications
{
    [Export(InstanceKind.Transient, typeof(INotificationThreadSafeWrapperViewModel))]
    public class NotificationThreadSafeWrapperViewModel : ViewModel, INotificationThreadSafeWrapperViewModel
    {
        private readonly ICalculatedField<string> _caption;
        private readonly ICalculatedField<string> _description;
        private readonly IPopupNotification _notification;
        private readonly IPopupNotificationService _popupNotificationService;
        private readonly ICalculatedField<PopupNotificationState> _state;
        private readonly ITwoStatePopupNotification _twoStatePopupNotification;

        public NotificationThreadSafeWrapperViewModel(
            IPopupNotification notification,
            IPopupNotificationService popupNotificationService)
        {
            _notification = notification;
            _popupNotificationService = popupNotificationService;
            // Each field is created with this view model and the name of the property it backs,
            // and reads the notification's current value through its lambda.
            _caption = CalculatedFields.CreateCalculatedField(this, nameof(Caption), () => _notification.Caption);
            _description = CalculatedFields.CreateCalculatedField(this, nameof(Description),
                () => _notification.Description);
            _state = CalculatedFields.CreateCalculatedField(this, nameof(State), () => _notification.State);
            // The as cast gives null for notifications without two states, which skips this
            // subscription and the unsubscription in Dispose.
            _twoStatePopupNotification = notification as ITwoStatePopupNotification;
            if (_twoStatePopupNotification != null)
            {
                _twoStatePopupNotification.StateChanged += OnStateChanged;
            }
        }

        #region INotificationViewModel Members

        public string Caption => _caption.Value;

        public string Description => _description.Value;

        public PopupNotificationState State => _state.Value;

        public event Action StateChanged;

        public bool IsMyNotification(IPopupNotification notification)
        {
            // Reference comparison, so only the exact wrapped instance matches.
            return _notification == notification;
        }

        public void CloseNotificationImmediately()
        {
            _popupNotificationService.CloseNotificationImmediately(_notification);
        }

        public void OnShown()
        {
            _notification.OnShown();
        }

        #endregion

        private void OnStateChanged(ITwoStatePopupNotification sender)
        {
            _caption.Refresh();
            _description.Refresh();
            // Fields are refreshed before StateChanged is raised so listeners that read State or
            // the texts see the new values.
            _state.Refresh();
            StateChanged.Raise();
        }

        public void Dispose()
        {
            // Only the StateChanged subscription is released; the wrapped notification is not
            // disposed.
            if (_twoStatePopupNotification != null)
            {
                _twoStatePopupNotification.StateChanged -= OnStateChanged;
            }
        }
    }
}
