using System;

namespace Mobile.Infrastructure.Server
{
    /// <summary>
    /// Watches both connections from the moment it is resolved.
    /// </summary>
    public interface ICIdAndServerConnectionsReadyObserver : IDisposable
    {
    }
}
