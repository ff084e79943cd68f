/*
 * Performs a full reconnect. It tears down the CID and server connections that are not in their
 * None state, then hands over to the auto-connect service to connect again. It raises Reconnected
 * every time the server connection authenticates, and callers such as the
 * critical-symbol-properties service use this to learn that a reconnect has completed. The event
 * fires on any authentication, not only on one that follows Reconnect.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Connection;
using Mobile.Infrastructure.Server.Reconnect;
using Mobile.ViewModels.Services.AutoConnect;

namespace Mobile.Infrastructure.Connection.Reconnect;

[Export(InstanceKind.Single, typeof(IReconnectionService))]
public class MobileReconnectionService : IReconnectionService
{
    private readonly IAutoConnectService _autoConnectService;
    private readonly IConnectionManager _connectionManager;

    public MobileReconnectionService(IConnectionManager connectionManager, IAutoConnectService autoConnectService)
    {
        _connectionManager = connectionManager;
        _autoConnectService = autoConnectService;
        _connectionManager.Server.Authenticated += OnServerAuthenticated;
    }

    public void Reconnect(DisconnectReason disconnectReason)
    {
        _logger.Info($"Reconnect {disconnectReason}");
        DisconnectIfNeeded(disconnectReason);
        // The trader login is read after disconnecting and is only logged. It is null when there
        // is no current trader account.
        long? currentUserLogin = _connectionManager.Server.CurrentTraderAccount?.TraderLogin;
        _logger.Info("CurrentUserLogin: " + currentUserLogin.ToStringOrNullValue());
        _autoConnectService.Connect();
    }

    public event Action Reconnected;

    public void DisconnectIfNeeded(DisconnectReason disconnectReason)
    {
        _logger.Info($"cId Status: {_connectionManager.CId.Status.Value.State}");
        // CID is disconnected before the server. A connection already in its None state is
        // skipped, so no disconnect is issued for it.
        if (_connectionManager.CId.Status.Value.State != CIdMainConnectionState.None)
        {
            _connectionManager.DisconnectFromCId(disconnectReason);
        }

        _logger.Info($"cServer Status: {_connectionManager.Server.State}");
        if (_connectionManager.Server.State != ServerConnectionState.None)
        {
            _connectionManager.DisconnectFromServer(disconnectReason);
        }
    }

    private void OnServerAuthenticated(AuthenticatedArgs a)
    {
        Reconnected.Raise();
    }

    public void Dispose()
    {
        _connectionManager.Server.Authenticated -= OnServerAuthenticated;
    }

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MobileReconnectionService));
}
