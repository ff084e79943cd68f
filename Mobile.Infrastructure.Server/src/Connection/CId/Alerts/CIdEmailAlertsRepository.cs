/*
 * Holds the user's e-mail alert settings keyed by alert type and keeps them in step with the
 * notification list, server update events and the user's own changes. The constructor subscribes
 * to both sources and then runs the list handler once, so a list that is already ready is loaded
 * at once. A ready list rebuilds the dictionary from scratch. Events and successful updates go
 * through Set, which updates a held alert in place. Dispose removes both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Connection.Tasks;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    /// <summary>
    /// The user's e-mail/push alert settings per alert type: those of the notification list,
    /// updated by notification update events and by a successful UpdateAsync. Ready with the list.
    /// </summary>
    public sealed class CIdEmailAlertsRepository : ReadyStatusProviderBase, ICIdEmailAlertRepository, IDisposable
    {
        /// <summary>
        /// Applies to every update request sent by UpdateAsync.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IProtoCHNotificationListProvider _notificationListProvider;
        private readonly ICIdEmailAlertTranslator _translator;
        private readonly Dictionary<EmailAlertType, ICIdEmailAlert> _alerts = new Dictionary<EmailAlertType, ICIdEmailAlert>();

        public CIdEmailAlertsRepository(ICIdCommunicator cIdCommunicator, IProtoCHNotificationListProvider notificationListProvider,
            ICIdEmailAlertTranslator translator) : base(ThreadKind.Main)
        {
            _cIdCommunicator = cIdCommunicator;
            _notificationListProvider = notificationListProvider;
            _translator = translator;
            _notificationListProvider.IsReadyChanged += OnNotificationListIsReadyChanged;
            _cIdCommunicator.RegisterCallback<ProtoCHNotificationUpdateEvent>(OnNotificationUpdateEvent);
            OnNotificationListIsReadyChanged();
        }

        /// <summary>
        /// Returns a copy, so callers may iterate over it while the dictionary changes.
        /// </summary>
        public IReadOnlyCollection<ICIdEmailAlert> Notifications => _alerts.Values.ToArray();

        public bool TryGetEmailAlert(EmailAlertType alertType, out ICIdEmailAlert alert)
        {
            return _alerts.TryGetValue(alertType, out alert);
        }

        public async Task UpdateAsync(ICIdEmailAlert alert, bool sendEmail, bool sendPush, IPublicCancellationToken cancellationToken)
        {
            var notification = _translator.ToProto(alert);
            notification.SendEmail = sendEmail;
            notification.SendPush = sendPush;
            var result = await _cIdCommunicator.SendRequestAsTaskWithTimeout<ProtoCHUpdateNotificationRes>(
                new ProtoCHUpdateNotificationReq { Notification = notification }, Timeout, cancellationToken.SystemThreadingToken);
            if (result.Succeed)
            {
                // The locally built notification is stored, not anything read from the reply; a
                // failed result leaves the held alert unchanged.
                Set(_translator.ToDomain(notification));
            }
        }

        private void OnNotificationListIsReadyChanged()
        {
            // Losing readiness only clears IsReady; the alerts already held stay in the
            // dictionary.
            if (!_notificationListProvider.IsReady || _notificationListProvider.NotificationList == null)
            {
                IsReady = false;
                return;
            }

            // Clearing first means a reload puts new alert objects in place instead of updating
            // the old ones.
            _alerts.Clear();
            foreach (var notification in _notificationListProvider.NotificationList.Notification)
            {
                Set(_translator.ToDomain(notification));
            }

            IsReady = true;
        }

        private void OnNotificationUpdateEvent(ProtoCHNotificationUpdateEvent updateEvent, string cmdId)
        {
            // An event without a notification is ignored.
            if (updateEvent.Notification != null)
            {
                Set(_translator.ToDomain(updateEvent.Notification));
            }
        }

        /// <summary>An alert already held is updated in place: the view models keep it and hear its Updated.</summary>
        private void Set(ICIdEmailAlert alert)
        {
            // Only a held CIdEmailAlert is updated in place; a held alert of another
            // implementation is replaced, as is one of a type not yet held. A list with the same
            // type twice updates the first entry with the second.
            if (_alerts.TryGetValue(alert.NotificationType, out var held) && held is CIdEmailAlert known)
            {
                known.Update(alert);
                return;
            }

            _alerts[alert.NotificationType] = alert;
        }

        public void Dispose()
        {
            _notificationListProvider.IsReadyChanged -= OnNotificationListIsReadyChanged;
            _cIdCommunicator.UnregisterCallback<ProtoCHNotificationUpdateEvent>(OnNotificationUpdateEvent);
        }
    }
}
