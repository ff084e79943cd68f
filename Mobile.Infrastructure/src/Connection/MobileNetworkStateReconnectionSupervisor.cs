/*
 * Triggers a reconnect when the device's network state changes while the application is active. It
 * subscribes to the network state provider's Changed event on construction and detaches in
 * Dispose. The reconnection service and active-state dependencies are Lazy, so they are resolved
 * only when the first change arrives.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Connection;
using Mobile.Domain.Network;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Server.Reconnect;

namespace Mobile.Infrastructure.Connection;

[Export(InstanceKind.Single)]
public class MobileNetworkStateReconnectionSupervisor : IDisposable
{
    private readonly Lazy<IActiveApplicationState> _activeApplicationState;
    private readonly INetworkStateProvider _networkStateProvider;
    private readonly Lazy<IReconnectionService> _reconnectionService;

    public MobileNetworkStateReconnectionSupervisor(
        INetworkStateProvider networkStateProvider,
        Lazy<IReconnectionService> reconnectionService,
        Lazy<IActiveApplicationState> activeApplicationState)
    {
        _networkStateProvider = networkStateProvider;
        _reconnectionService = reconnectionService;
        _activeApplicationState = activeApplicationState;
        _networkStateProvider.Changed += OnNetworkStateChanged;
    }

    public void Dispose()
    {
        _networkStateProvider.Changed -= OnNetworkStateChanged;
    }

    private void OnNetworkStateChanged()
    {
        // A change to NetworkState.None, or any change while the app is inactive, is dropped
        // without reconnecting or logging.
        if (!_activeApplicationState.Value.IsActive || _networkStateProvider.NetworkState == NetworkState.None)
        {
            return;
        }

        _logger.Info("Reconnecting due to NetworkStateChanged");
        _reconnectionService.Value.Reconnect(DisconnectReason.NetworkChanged);
    }

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MobileNetworkStateReconnectionSupervisor));
}
