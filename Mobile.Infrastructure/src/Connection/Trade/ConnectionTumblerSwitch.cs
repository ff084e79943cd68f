/*
 * Switches automatic connection off and on. TurnOff pauses the auto-connect service and keeps the
 * pause token. It then disconnects CID and then the server, each only when it is not already in
 * its None state. TurnOn disposes the token, which lifts the pause. The token is the only state: a
 * second TurnOff keeps the first token but still disconnects, and a TurnOn without an earlier
 * TurnOff only logs.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.CId;
using Mobile.Domain.Connection;
using Mobile.ViewModels.Services.AutoConnect;

namespace Mobile.Infrastructure.Connection.Trade;

[Export(InstanceKind.Single, typeof(IConnectionTumblerSwitch))]
public class ConnectionTumblerSwitch : IConnectionTumblerSwitch
{
    private readonly IAutoConnectService _autoConnectService;
    private readonly IConnectionManager _connectionManager;
    private IDisposable _pauseToken;

    public ConnectionTumblerSwitch(IAutoConnectService autoConnectService, IConnectionManager connectionManager)
    {
        _autoConnectService = autoConnectService;
        _connectionManager = connectionManager;
    }

    private ServerConnectionState CServerState => _connectionManager.Server.State;

    private CIdMainConnectionState CIdState => _connectionManager.CId.Status.Value.State;

    public void TurnOn()
    {
        if (_pauseToken == null)
        {
            _logger.Info("IAutoConnectService is not paused");
            return;
        }

        _logger.Info("TurnOn");
        LogServerAndHubStates();
        _pauseToken?.Dispose();
        _pauseToken = null;
    }

    public void TurnOff(DisconnectReason disconnectReason)
    {
        if (_pauseToken == null)
        {
            _pauseToken = _autoConnectService.Pause();
        }
        else
        {
            _logger.Info("IAutoConnectService is already paused");
        }

        _logger.Info("TurnOff Disconnect from cID and cServer");
        LogServerAndHubStates();

        if (CIdState != CIdMainConnectionState.None)
        {
            _connectionManager.DisconnectFromCId(disconnectReason);
        }

        if (CServerState != ServerConnectionState.None)
        {
            _connectionManager.DisconnectFromServer(disconnectReason);
        }
    }

    private void LogServerAndHubStates()
    {
        // PadLeft(15) right-aligns the labels. "cID State: " has 11 characters and gets four
        // leading spaces, while "cServer State: " has exactly 15 and is left unchanged.
        _logger.Info($"{"cID State: ".PadLeft(15)}{CIdState}");
        _logger.Info($"{"cServer State: ".PadLeft(15)}{CServerState}");
    }

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ConnectionTumblerSwitch));
}
