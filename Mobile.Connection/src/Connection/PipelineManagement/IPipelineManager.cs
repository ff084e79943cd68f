/*
 * Owns one connection pipeline: it connects to and disconnects from an endpoint, exposes its
 * current state, and sends messages and requests. It raises events as the connection moves through
 * connecting, connected, authenticated and disconnected, and as messages or failures arrive.
 */
using System;
using Mobile.Connection.Connection.Channel;
using Mobile.Connection.Connection.Channel.Messages;
using Mobile.Domain.Connection;

namespace Mobile.Connection.Connection.PipelineManagement
{
    public interface IPipelineManager
    {
        PipelineConnectionState State { get; }

        event Action Authenticated;

        event Action<PipelineFailureMessage> PipelineFailureMessageReceived;

        event Action<ReceivedResponseOrEventPipelineMessage> PipelineMessageReceived;

        event Action<ConnectionEndPoint> Connected;

        event Action<ConnectionEndPoint> Connecting;

        event Action<DisconnectReason> Disconnected;

        void Connect(ConnectToEndPointMessage connectToEndPointMessage);

        void Disconnect(DisconnectReason disconnectReason);

        void SendMessage(IOutboundPipelineMessage message);

        IServerRequest SendRequest(object request);
    }
}
