/*
 * Keeps an in-memory set of the user's price alerts in step with the server through three inputs:
 * the shared notification list when it becomes ready, a fresh list fetched by UpdatedAsync, and
 * single update events. Both list paths go through Fill, which reconciles by alert id, so stored
 * objects are updated in place rather than replaced. IsReady turns true after any Fill and false
 * when the shared list stops being ready. Handlers are attached in the constructor and must be
 * detached by Dispose.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Dictionary;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    /// <summary>
    /// The user's price alerts: the list of the notification list once it is in, kept current by
    /// price alert update events (a deleted alert leaves the list, a triggered one also raises
    /// PriceAlertTriggered) and by
    /// UpdatedAsync, which requests the list again and is loading meanwhile.
    /// </summary>
    public sealed class CIdPriceAlertsRepository : ReadyStatusProviderBase, ICIdPriceAlertsRepository, IDisposable
    {
        /// <summary>
        /// Bounds only the list request made by UpdatedAsync; update events and the shared list do
        /// not use it.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IProtoCHNotificationListProvider _notificationListProvider;
        private readonly ICIdPriceAlertTranslator _translator;
        /// <summary>
        /// Keyed by alert id, and the same instance is exposed through Notifications, so listeners
        /// see in-place updates on the objects they already hold.
        /// </summary>
        private readonly RepositoryDomainObjectsDictionary<IPriceAlert> _items = new RepositoryDomainObjectsDictionary<IPriceAlert>();

        public CIdPriceAlertsRepository(ICIdCommunicator cIdCommunicator, IProtoCHNotificationListProvider notificationListProvider,
            ICIdPriceAlertTranslator translator) : base(ThreadKind.Main)
        {
            _cIdCommunicator = cIdCommunicator;
            _notificationListProvider = notificationListProvider;
            _translator = translator;
            // The handler is attached before the direct call below, so a readiness change that
            // happens after construction is not missed.
            _notificationListProvider.IsReadyChanged += OnNotificationListIsReadyChanged;
            _cIdCommunicator.RegisterCallback<ProtoCHPriceAlertUpdateEvent>(OnPriceAlertUpdateEvent);
            // Covers a provider that was already ready before this repository existed.
            OnNotificationListIsReadyChanged();
        }

        public IRepositoryItems<IPriceAlert> Notifications => _items;

        public event Action<IPriceAlert> PriceAlertTriggered;

        public event Action IsLoadingChanged;

        public bool IsLoading { get; private set; }

        public async Task UpdatedAsync(IPublicCancellationToken cancellationToken)
        {
            // Loading is raised before the await, and the finally block clears it even when the
            // request times out, is cancelled or throws.
            SetIsLoading(true);
            try
            {
                var result = await _cIdCommunicator.SendRequestAsTaskWithTimeout<ProtoCHNotificationsListRes>(new ProtoCHNotificationsListReq(),
                    Timeout, cancellationToken.SystemThreadingToken);
                // A failed or empty answer leaves the stored alerts and IsReady unchanged.
                if (result.Succeed && result.Response != null)
                {
                    Fill(result.Response);
                }
            }
            finally
            {
                SetIsLoading(false);
            }
        }

        private void SetIsLoading(bool isLoading)
        {
            // IsLoadingChanged fires only on a real change, so setting the same value twice raises
            // nothing.
            if (IsLoading == isLoading)
                return;

            IsLoading = isLoading;
            IsLoadingChanged?.Invoke();
        }

        private void OnNotificationListIsReadyChanged()
        {
            // When the shared list is missing, stored alerts are kept; only the ready flag drops.
            if (_notificationListProvider.IsReady && _notificationListProvider.NotificationList != null)
            {
                Fill(_notificationListProvider.NotificationList);
                return;
            }

            IsReady = false;
        }

        /// <summary>
        /// An alert already listed is updated in place (the chart's selection and the rows keep it), one no longer
        /// listed leaves and a new one is added.
        /// </summary>
        private void Fill(IProtoCHNotificationsListRes list)
        {
            var alerts = list.PriceAlert.Select(_translator.ToDomain).ToList();
            // Ids absent from the new list are removed; ToList takes the matches first, so the
            // removal does not change the collection being enumerated. Example: stored ids {1, 2,
            // 3} and list {2, 3, 4}: 1 is removed, 2 and 3 are updated in place and 4 is added.
            _items.RemoveRange(_items.Where(item => alerts.All(alert => alert.Id != item.Id)).ToList());
            // TryUpdate runs inside the filter, and ToList forces it for every alert before
            // AddRange, so updates and additions both happen here.
            _items.AddRange(alerts.Where(alert => !TryUpdate(alert)).ToList());
            IsReady = true;
        }

        private bool TryUpdate(IPriceAlert alert)
        {
            // Only a stored CIdPriceAlert can be updated in place; any other case returns false
            // and the caller adds or replaces.
            if (!(_items.TryGetValue(alert.Id, out var stored) && stored is CIdPriceAlert storedAlert))
                return false;

            storedAlert.UpdateFrom(alert);
            return true;
        }

        private void OnPriceAlertUpdateEvent(ProtoCHPriceAlertUpdateEvent updateEvent, string cmdId)
        {
            if (updateEvent.PriceAlert == null)
                return;

            var alert = _translator.ToDomain(updateEvent.PriceAlert);
            // A plain change to a listed alert ends here; a new alert, a deletion or a trigger
            // falls through.
            if (!updateEvent.Deleted && !updateEvent.Triggered && TryUpdate(alert))
                return;

            // A triggered alert also leaves the list. Example: a trigger event for stored id 7
            // removes it, then raises PriceAlertTriggered with the newly translated object, not
            // the stored one.
            if (_items.ContainsKey(alert.Id))
            {
                _items.RemoveByKey(alert.Id);
            }

            if (updateEvent.Deleted)
            {
                return;
            }

            if (updateEvent.Triggered)
            {
                PriceAlertTriggered?.Invoke(alert);
                return;
            }

            // Reached only for an alert that is neither deleted nor triggered and could not be
            // updated in place.
            _items.Add(alert);
        }

        public void Dispose()
        {
            // Stored alerts remain after Dispose; only the two handlers are detached.
            _notificationListProvider.IsReadyChanged -= OnNotificationListIsReadyChanged;
            _cIdCommunicator.UnregisterCallback<ProtoCHPriceAlertUpdateEvent>(OnPriceAlertUpdateEvent);
        }
    }
}
