using System;

namespace Mobile.Infrastructure.Server.Reconnect
{
    /// <summary>
    /// Reconnects when the user's region changes, from the moment it is resolved.
    /// </summary>
    public interface IUserRegionChangedReconnectionSupervisor : IDisposable
    {
    }
}
