/*
 * Declares one CId connection that sends requests as callbacks, promises or tasks. It can be
 * connected, disconnected with a reason, and marked as the main connection. It takes typed
 * response callbacks, reports readiness and is disposable.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;

namespace Mobile.Domain.CId
{
    public interface ICIdConnection : IReadyStatusProvider, IRequestSender, IRequestAsPromiseSender, Mobile.Domain.Connection.Tasks.IRequestAsTaskSender, IDisposable
    {
        event Action<DisconnectReason> Disconnected;

        string CurrentProxyName { get; }

        int CurrentProxyPort { get; }

        SenderKind RequestSenderKind { get; }

        void MarkAsMainConnection();

        void Connect();

        /// <summary>
        /// The reason defaults to DisconnectReason.None when omitted.
        /// </summary>
        void Disconnect(DisconnectReason disconnectReason = DisconnectReason.None);

        IDisposable RegisterCallback<TResponse>(Action<TResponse, string> callback);

        void UnregisterCallback<TResponse>(Action<TResponse, string> callback);
    }
}
