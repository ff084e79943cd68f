/*
 * Raises the maintenance-mode exit event when both the server connection and the main CId
 * connection report ready. The IsReadyChanged events of both providers call one handler, which
 * checks the two flags together, so the exit is raised on whichever change makes the pair ready.
 * Dispose removes both subscriptions.
 */
using Core.Container.Attributes;
using Mobile.Connection.Maintenance;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server;

[Export(typeof(ICIdAndServerConnectionsReadyObserver))]
public class CIdAndServerConnectionsReadyObserver : 
  ICIdAndServerConnectionsReadyObserver
{
  private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
  private readonly IMaintenanceModeExitEventSource _maintenanceModeExitEventSource;
  private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;

  public CIdAndServerConnectionsReadyObserver(IServerConnectionStatusProvider serverConnectionStatusProvider, ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, IMaintenanceModeExitEventSource maintenanceModeExitEventSource)
  {
    _serverConnectionStatusProvider = serverConnectionStatusProvider;
    _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
    _maintenanceModeExitEventSource = maintenanceModeExitEventSource;
    // Subscription happens only here. If both connections are already ready at construction,
    // nothing is raised until one of them fires IsReadyChanged.
    _serverConnectionStatusProvider.IsReadyChanged += TryRaise;
    _cIdMainConnectionStatusProvider.IsReadyChanged += TryRaise;
  }

  private void TryRaise()
  {
    // Example: server ready and CId not ready gives no exit. When CId then turns ready, its event
    // finds both flags true and RaiseExit runs.
    if (_serverConnectionStatusProvider.IsReady && _cIdMainConnectionStatusProvider.IsReady)
    {
      _maintenanceModeExitEventSource.RaiseExit();
    }
  }

  public void Dispose()
  {
    _serverConnectionStatusProvider.IsReadyChanged -= TryRaise;
    _cIdMainConnectionStatusProvider.IsReadyChanged -= TryRaise;
  }
}
