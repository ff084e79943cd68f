/*
 * Fetches the user's notification list from the CId server each time the communicator becomes
 * ready and exposes the latest one. It turns ready only when a list response arrives and turns not
 * ready as soon as the communicator does. The alerts repository reads NotificationList once this
 * provider reports ready.
 */
using Core.Protobuf.CId.Messages;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    /// <summary>
    /// The user's notification settings (e-mail alerts, margin calls, price alerts), requested each
    /// time the CId connection becomes ready; ready once the list is in.
    /// </summary>
    public sealed class ProtoCHNotificationListProvider : ReadyStatusProviderBase, IProtoCHNotificationListProvider, System.IDisposable
    {
        private readonly ICIdCommunicator _cIdCommunicator;

        public ProtoCHNotificationListProvider(ICIdCommunicator cIdCommunicator) : base(ThreadKind.Main)
        {
            _cIdCommunicator = cIdCommunicator;
            _cIdCommunicator.IsReadyChanged += OnCIdCommunicatorIsReadyChanged;
            // Handles a communicator that was already ready before this provider was built.
            OnCIdCommunicatorIsReadyChanged();
        }

        public IProtoCHNotificationsListRes NotificationList { get; private set; }

        private void OnCIdCommunicatorIsReadyChanged()
        {
            if (!_cIdCommunicator.IsReady)
            {
                // NotificationList keeps the previous response while not ready.
                IsReady = false;
                return;
            }

            // A failed request is not handled, so readiness stays false until the next ready
            // transition sends another request.
            _cIdCommunicator.SendRequestAsPromise(new ProtoCHNotificationsListReq()).OnSuccess(result =>
            {
                // A response of any other type leaves NotificationList and IsReady unchanged.
                if (result.Response is IProtoCHNotificationsListRes response)
                {
                    NotificationList = response;
                    IsReady = true;
                }
            });
        }

        public void Dispose()
        {
            _cIdCommunicator.IsReadyChanged -= OnCIdCommunicatorIsReadyChanged;
        }
    }
}
