/*
 * Disposable source of the network state with a Changed event.
 */
using System;

namespace Mobile.Domain.Network
{
    public interface INetworkStateProvider : IDisposable
    {
        NetworkState NetworkState { get; }

        event Action Changed;
    }
}
