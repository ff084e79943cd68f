namespace Mobile.Infrastructure.Server.Managers
{
    using Domain.Application.Ready;
    using Domain.Connection;
    using Domain.User;

    /// <summary>
    /// Combines connection status and the current trader account with control over disconnecting
    /// and restarting.
    /// </summary>
    public interface IServerConnectionManager : IServerConnectionStatusProvider, ICurrentTraderAccountProvider
    {
        void Disconnect(DisconnectReason disconnectReason);

        void Restart();
    }
}
