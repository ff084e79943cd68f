/*
 * Reports whether there is internet access and which connection profiles are active, and raises
 * ConnectivityChangedInUIThread with a ConnectionState; the source is disposable.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Network
{
    public interface IConnectivity : IDisposable
    {
        bool HasInternetAccess { get; }
        IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
        event Action<ConnectionState> ConnectivityChangedInUIThread;
    }
}
