/*
 * Trading connection that sends requests, authenticates with a trader account and reports the
 * outcome through Authenticated or AuthenticateFailed, and disconnects with a reason. Response
 * callbacks are registered per response type; RegisterCallback returns an IDisposable, and
 * UnregisterCallback removes a handler directly.
 */
using System;
using Mobile.Connection.Connection;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Connections
{
    public interface ITradingConnection : IRequestSender
    {
        ConnectionEndPoint ConnectedEndPoint { get; }
        ICIdTraderAccount CurrentCIdTraderAccount { get; }
        event Action CurrentCIdTraderAccountChanged;
        event Action Authenticated;
        event Action<DisconnectReason> Disconnected;
        event Action<AuthenticationError> AuthenticateFailed;
        void Authenticate(ICIdTraderAccount cIdTraderAccount);
        void Disconnect(DisconnectReason disconnectReason);
        void SendRequestWithoutSubscription(object request);
        IDisposable RegisterCallback<TResponse>(Action<TResponse, string> handler);
        void UnregisterCallback<TResponse>(Action<TResponse, string> callback);
    }
}
