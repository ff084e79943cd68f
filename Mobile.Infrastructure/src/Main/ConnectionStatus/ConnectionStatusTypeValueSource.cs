/*
 * Publishes a main-thread connection status from the network state and the readiness of two
 * connection managers: NoInternetConnection when there is no network, ServerConnectionLost when
 * there is a network but either manager is not ready, and None otherwise. The Ready, NotReady and
 * network Changed events do not recalculate directly; they drive a small state machine around a
 * five-second timer. A loss seen while some connection remains starts the timer. While the timer
 * runs, the published value is frozen. It is recomputed only when the timer ticks, or when the
 * network and both managers are back, which stops the timer. Construction subscribes to the events
 * and computes the first value, and Dispose detaches them.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Network;
using Mobile.Domain.Timers;
using Mobile.Domain.ValueSources;
using Mobile.Infrastructure.Server.Managers;
using Mobile.ViewModels.Controls.ActionBar;

namespace Mobile.Infrastructure.Main.ConnectionStatus;

[Export(InstanceKind.Singleton, typeof(IConnectionStatusTypeValueSource))]
public class ConnectionStatusTypeValueSource : AbstractValueSource<ConnectionStatusType>, IConnectionStatusTypeValueSource, IDisposable
{
    #region Fields

    private static readonly TimeSpan _connectionTimeoutInterval = 5.Seconds();
    private readonly ICIdCommunicator _cIdMainConnectionManager;
    private readonly IActiveStateMainThreadTimer _connectionAbsentTimer;
    private readonly INetworkStateProvider _networkStateProvider;
    private readonly IServerConnectionManager _serverConnectionManager;
    /// <summary>
    /// True from Start until the timer is stopped by a tick or by full recovery; while it is set,
    /// InvalidateIfConnectionAbsentTimerNotStarted does nothing.
    /// </summary>
    private bool _connectionAbsentTimerStarted;
    /// <summary>
    /// Cached result of CalculateValue; it changes only in Invalidate.
    /// </summary>
    private ConnectionStatusType _value;

    #endregion

    #region Ctor

    public ConnectionStatusTypeValueSource(IServerConnectionManager serverConnectionManager,
                                           ICIdCommunicator cIdMainConnectionManager,
                                           INetworkStateProvider networkStateProvider,
                                           IActiveStateMainThreadTimerFactory activeStateTimerFactory)
        : base(ThreadKind.Main)
    {
        _serverConnectionManager = serverConnectionManager;
        _cIdMainConnectionManager = cIdMainConnectionManager;
        _networkStateProvider = networkStateProvider;

        _serverConnectionManager.Ready += OnServerOrCidConnectionManagerReady;
        _serverConnectionManager.NotReady += OnServerOrCidConnectionManagerNotReady;

        _networkStateProvider.Changed += OnNetworkStateProviderChanged;

        _cIdMainConnectionManager.Ready += OnServerOrCidConnectionManagerReady;
        _cIdMainConnectionManager.NotReady += OnServerOrCidConnectionManagerNotReady;

        _connectionAbsentTimer = activeStateTimerFactory.CreateActiveStateMainThreadTimer(OnTimerTick, _connectionTimeoutInterval, false, ScheduleMode.StartImmediately);

        // Gives Value a result before any event arrives.
        _value = CalculateValue();
    }

    #endregion

    #region Overrides of AbstractValueSource<ConnectionStatusType>

    public override ConnectionStatusType Value
    {
        get { return _value; }
    }

    #endregion

    #region Methods

    private bool IsNetworkPresented()
    {
        return _networkStateProvider.NetworkState != NetworkState.None;
    }

    private bool HasConnectionToServers()
    {
        return _serverConnectionManager.IsReady && _cIdMainConnectionManager.IsReady;
    }

    protected override void Invalidate()
    {
        // Recomputed before base.Invalidate, so anything the base triggers reads the new value
        // through Value.
        _value = CalculateValue();

        base.Invalidate();
    }

    private void OnServerOrCidConnectionManagerNotReady()
    {
        TryToStartConnectionAbsentTimerOrInvalidateIfPossible();
    }

    private void TryToStartConnectionAbsentTimerOrInvalidateIfPossible()
    {
        // Example: the network is present, both managers are ready, and the server manager drops.
        // HasConnectionToServers is false but the network is present, so the timer starts and
        // Value stays None. A Ready within five seconds stops the timer and recomputes None;
        // otherwise the tick recomputes ServerConnectionLost.
        if (HasConnectionToServers() || IsNetworkPresented())
            StartConnectionAbsentTimer();
        else
            InvalidateIfConnectionAbsentTimerNotStarted();
    }

    private void InvalidateIfConnectionAbsentTimerNotStarted()
    {
        if (!_connectionAbsentTimerStarted)
            Invalidate();
    }

    private void StartConnectionAbsentTimer()
    {
        _connectionAbsentTimerStarted = true;
        _connectionAbsentTimer.Start();
    }

    private void OnNetworkStateProviderChanged()
    {
        if (IsNetworkPresented())
            TryToStopConnectionAbsentTimerAndInvalidateIfPossible();
        else
            TryToStartConnectionAbsentTimerOrInvalidateIfPossible();
    }

    private void TryToStopConnectionAbsentTimerAndInvalidateIfPossible()
    {
        // Needs the network and both managers; partial recovery leaves a running timer alone and
        // recomputes only when no timer is running.
        if (HasConnectionToServers() && IsNetworkPresented())
            StopConnectionAbsentTimerAndInvalidate();
        else
            InvalidateIfConnectionAbsentTimerNotStarted();
    }

    private void StopConnectionAbsentTimerAndInvalidate()
    {
        _connectionAbsentTimer.Stop();
        _connectionAbsentTimerStarted = false;
        Invalidate();
    }

    private void OnServerOrCidConnectionManagerReady()
    {
        TryToStopConnectionAbsentTimerAndInvalidateIfPossible();
    }

    private void OnTimerTick()
    {
        StopConnectionAbsentTimerAndInvalidate();
    }

    private ConnectionStatusType CalculateValue()
    {
        // No network takes precedence, so with neither network nor servers the result is
        // NoInternetConnection.
        return !IsNetworkPresented() ? ConnectionStatusType.NoInternetConnection : !HasConnectionToServers() ? ConnectionStatusType.ServerConnectionLost : ConnectionStatusType.None;
    }

    #endregion

    #region IDisposable Members

    public void Dispose()
    {
        _serverConnectionManager.Ready -= OnServerOrCidConnectionManagerReady;
        _serverConnectionManager.NotReady -= OnServerOrCidConnectionManagerNotReady;

        _networkStateProvider.Changed -= OnNetworkStateProviderChanged;

        _cIdMainConnectionManager.Ready -= OnServerOrCidConnectionManagerReady;
        _cIdMainConnectionManager.NotReady -= OnServerOrCidConnectionManagerNotReady;

        // Detaches the tick handler the timer was created with.
        _connectionAbsentTimer.Tick -= OnTimerTick;
    }

    #endregion
}
