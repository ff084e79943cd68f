/*
 * Derives connection allowance from network state. A connection is allowed while the provider
 * reports anything but None, and each provider Changed event is raised again as AllowanceChanged.
 * Subclasses may override IsConnectionAllowed and call RaiseAvailabilityChanged for their own
 * conditions.
 */
using Mobile.Domain.Network;
using Mobile.Infrastructure.Server.Connections;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Connection
{
    public abstract class ConnectionAllowanceServiceBase : IConnectionAllowanceService
    {
        private readonly INetworkStateProvider _networkStateProvider;

        protected ConnectionAllowanceServiceBase(INetworkStateProvider networkStateProvider)
        {
            _networkStateProvider = networkStateProvider;
            // The provider keeps this instance referenced through the handler until Dispose
            // removes it.
            _networkStateProvider.Changed += OnNetworkStateChanged;
        }

        public virtual bool IsConnectionAllowed => _networkStateProvider.NetworkState != NetworkState.None;

        public event System.Action AllowanceChanged;

        private void OnNetworkStateChanged()
        {
            this.RaiseAvailabilityChanged();
        }

        protected void RaiseAvailabilityChanged()
        {
            AllowanceChanged.Raise();
        }

        public virtual void Dispose()
        {
            _networkStateProvider.Changed -= OnNetworkStateChanged;
        }
    }
}
