/*
 * Holds the user's margin call alerts keyed by alert type. It loads them from the notification
 * list and keeps them current from server update events and the user's threshold changes. The
 * constructor subscribes to both sources and runs the list handler once, so a list that is already
 * ready is used at once. Every later change goes through Set or through CIdMarginCall.Update, so
 * an alert already held keeps its identity across events. Dispose removes both subscriptions.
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
using Mobile.Domain.Connection.Promises;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    /// <summary>
    /// The user's margin call alerts per alert type: those of the notification list, replaced by
    /// margin call update events and updated in place by a successful UpdateNotification. Ready
    /// with the list.
    /// </summary>
    public sealed class CIdMarginCallsRepository : ReadyStatusProviderBase, ICIdMarginCallRepository, IDisposable
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IProtoCHNotificationListProvider _notificationListProvider;
        private readonly ICIdMarginCallNotificationTranslator _translator;
        private readonly ICIdMarginCallPersistenceService _persistenceService;
        private readonly Dictionary<EmailAlertType, CIdMarginCall> _marginCalls = new Dictionary<EmailAlertType, CIdMarginCall>();

        public CIdMarginCallsRepository(ICIdCommunicator cIdCommunicator, IProtoCHNotificationListProvider notificationListProvider,
            ICIdMarginCallNotificationTranslator translator, ICIdMarginCallPersistenceService persistenceService)
            : base(ThreadKind.Main)
        {
            _cIdCommunicator = cIdCommunicator;
            _notificationListProvider = notificationListProvider;
            _translator = translator;
            _persistenceService = persistenceService;
            _notificationListProvider.IsReadyChanged += OnNotificationListIsReadyChanged;
            _cIdCommunicator.RegisterCallback<ProtoCHMarginCallUpdateEvent>(OnMarginCallUpdateEvent);
            OnNotificationListIsReadyChanged();
        }

        public IReadOnlyCollection<CIdMarginCall> Notifications => _marginCalls.Values.ToArray();

        public async Task<ServerResult> UpdateNotification(CIdMarginCall marginCall, decimal marginLevelThreshold,
            IPublicCancellationToken cancellationToken)
        {
            // The request is built from a new CIdMarginCall with the new threshold, and the
            // caller's object is left alone until the server accepts.
            var proto = _translator.ToProto(new CIdMarginCall(marginLevelThreshold, marginCall.UtcLastUpdateTime, marginCall.NotificationType));
            var result = await _cIdCommunicator.SendRequestAsTaskWithTimeout<ProtoCHMarginCallUpdateRes>(
                new ProtoCHMarginCallUpdateReq { MarginCall = proto }, Timeout, cancellationToken);
            // On success the passed object is updated and saved locally; on failure neither
            // happens. The result's success flag and error are returned either way.
            if (result.Succeed)
            {
                marginCall.Update(marginLevelThreshold);
                _persistenceService.PersistMarginCall(marginCall);
            }
            return new ServerResult(result.Succeed, result.Error);
        }

        private void OnNotificationListIsReadyChanged()
        {
            // Losing readiness keeps the held margin calls and only clears IsReady.
            if (!_notificationListProvider.IsReady || _notificationListProvider.NotificationList == null)
            {
                IsReady = false;
                return;
            }

            // A reload drops the previous objects and adds new ones, so anything holding an old
            // CIdMarginCall no longer sees later updates.
            _marginCalls.Clear();
            foreach (var marginCall in _notificationListProvider.NotificationList.MarginCall)
            {
                Set(_translator.ToDomain(marginCall));
            }

            IsReady = true;
        }

        private void OnMarginCallUpdateEvent(ProtoCHMarginCallUpdateEvent updateEvent, string cmdId)
        {
            // An event without a margin call is ignored.
            if (updateEvent.MarginCall != null)
            {
                Set(_translator.ToDomain(updateEvent.MarginCall));
            }
        }

        private void Set(CIdMarginCall marginCall)
        {
            // Every held margin call is updated in place, whatever it was built as; duplicates of
            // one type in the list fold into the first object.
            if (_marginCalls.TryGetValue(marginCall.NotificationType, out var existing))
            {
                existing.Update(marginCall);
                return;
            }
            _marginCalls[marginCall.NotificationType] = marginCall;
        }

        public void Dispose()
        {
            _notificationListProvider.IsReadyChanged -= OnNotificationListIsReadyChanged;
            _cIdCommunicator.UnregisterCallback<ProtoCHMarginCallUpdateEvent>(OnMarginCallUpdateEvent);
        }
    }
}
