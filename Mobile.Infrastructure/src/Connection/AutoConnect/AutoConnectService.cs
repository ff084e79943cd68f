/*
 * Keeps the CId and server connections logged in by replaying the stored auth token, either on
 * request through Connect or after a delay when a connection drops. Connection-lost,
 * server-disconnected and resume events feed into ScheduleReconnect, which keeps at most one
 * reconnect timer. Its tick keeps or refreshes the proxy list, clears proxy quality data and goes
 * through ConnectInternal into LoginToCId, the single place that starts a login. Failed logins
 * reschedule and raise LoginFailed unless the server was disconnected manually. Pause tokens hold
 * off timed reconnects until the last one is disposed, and the handlers share the last server
 * disconnect reason, the running login task and a deactivation flag.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Disposables;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Broker;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Timers;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Server.Connection.CId;
using Mobile.Infrastructure.Server.Connections;
using Mobile.Infrastructure.Server.Connections.BestProxy;
using Mobile.Infrastructure.Server.Connections.BestProxy.Quality;
using Mobile.ViewModels.Services.AutoConnect;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Connection.AutoConnect
{
    [Export(InstanceKind.StandAlone, typeof(IAutoConnectService))]
    public sealed class AutoConnectService : IAutoConnectService, IDisposable
    {
        public AutoConnectService(IBrokerIsSuspendedProvider brokerIsSuspendedProvider
                                , IConnectionManager connectionManager
                                , IReconnectionDelayProvider reconnectionDelayProvider
                                , IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory
                                , ICIdLoginPersistenceManager cIdLoginPersistenceManager
                                , IProxyListRepositoryProvider proxyListRepositoryProvider
                                , IBuildConfiguration buildConfiguration
                                , IForegroundApplicationState applicationState
                                , IProxyQualityService proxyQualityService
                                , ICIdAuthCredentialsResetChecker authCredentialsResetChecker)
        {
            _brokerIsSuspendedProvider = brokerIsSuspendedProvider;
            _connectionManager = connectionManager;
            _reconnectionDelayProvider = reconnectionDelayProvider;
            _activeStateMainThreadTimerFactory = activeStateMainThreadTimerFactory;
            _cIdLoginPersistenceManager = cIdLoginPersistenceManager;
            _buildConfiguration = buildConfiguration;
            _applicationState = applicationState;
            _proxyQualityService = proxyQualityService;
            _authCredentialsResetChecker = authCredentialsResetChecker;
            _proxyListRepository = proxyListRepositoryProvider.Repository;

            _connectionManager.CId.ConnectionLost += OnCidConnectionLost;
            _connectionManager.Server.Disconnected += OnServerDisconnected;
            _pauseTokensCounter.LastTokenDisposed += OnResume;
            _applicationState.Deactivated += ApplicationDeactivated;
            _logger.Info("started");
        }

        public event Action<Error> LoginFailed;

        public async Task Connect()
        {
            // Dropping a pending timer first keeps a scheduled tick from starting a second login
            // right after this one.
            StopAndDisposeReconnectTimer();
            await ConnectInternal();
        }

        public IDisposable Pause()
        {
            // A repeated pause is only logged; another token is still issued, and OnResume runs
            // only after every issued token is disposed.
            if (IsPaused)
            {
                _logger.Info("Is already paused");
            }

            _logger.Info("Pause AutoConnectService");
            // Pausing cancels a pending reconnect but does not stop a login already in progress.
            StopAndDisposeReconnectTimer();
            return _pauseTokensCounter.CreateToken();
        }

        private bool IsPaused => _pauseTokensCounter.HasUndisposedTokens;

        private CIdMainConnectionState CIdConnectionState => _connectionManager.CId.Status.Value.State;

        private ServerConnectionState ServerConnectionState => _connectionManager.Server.State;

        private bool IsCIdDisconnected => CIdConnectionState == CIdMainConnectionState.Disconnected;

        private bool IsServerDisconnected => ServerConnectionState == ServerConnectionState.Disconnected;

        private bool IsCIdConnectionReady => CIdConnectionState == CIdMainConnectionState.Ready;

        private bool IsCIdDisconnectedManually => _connectionManager.CId.Status.Value.IsDisconnectedManually;

        /// <summary>
        /// Needs both a current Disconnected state and a recorded manual reason; the reason is
        /// cleared after a successful login.
        /// </summary>
        private bool IsServerDisconnectedManually => IsServerDisconnected && _latestServerDisconnectReason == DisconnectReason.DisconnectManually;

        /// <summary>
        /// True while the last started login task has not completed; used to prevent two concurrent
        /// logins.
        /// </summary>
        private bool LoginInProgress => _loginToCIdTask is not null && !_loginToCIdTask.IsCompleted;

        private long? ServerCurrentUser => _connectionManager.Server.CurrentTraderAccount?.TraderLogin;

        /// <summary>
        /// callerName is filled in by the compiler for log messages, e.g. "Connect" when called
        /// from Connect and "OnReconnectTimerTick" from the timer.
        /// </summary>
        private async Task ConnectInternal([System.Runtime.CompilerServices.CallerMemberName] string callerName = null)
        {
            if (!_cIdLoginPersistenceManager.TryGetAuthToken(out var authToken))
            {
                _logger.Info($"{callerName}. {nameof(CIdConnectionState)}: {CIdConnectionState}, {nameof(ServerConnectionState)}: {ServerConnectionState}, Can login: false");
                return;
            }

            _logger.Info($"{callerName}. {nameof(CIdConnectionState)}: {CIdConnectionState}, {nameof(ServerConnectionState)}: {ServerConnectionState}, Can login: true");

            // Logs in only when at least one of the two connections is Disconnected; if both are
            // in any other state there is nothing to repair.
            if (!IsCIdDisconnected && !IsServerDisconnected)
            {
                return;
            }

            if (LoginInProgress)
            {
                _logger.Info("Login in progress");
                return;
            }

            await LoginToCId(callerName, authToken);
        }

        private void OnResume()
        {
            _logger.Info("OnResume AutoConnectService");

            // Resuming reconnects only for a disconnected CId; a dropped server connection alone
            // is not rescheduled here.
            if (IsCIdDisconnected)
            {
                ScheduleReconnect(_reconnectionDelayProvider.GetDelayBetweenAttempts());
            }
            else
            {
                _logger.Info($"{nameof(OnResume)}: schedule reconnect rejected. Details: {nameof(CIdConnectionState)}: {CIdConnectionState}");
            }
        }

        private async Task LoginToCId(string callerName, string authToken)
        {
            // Stored before awaiting so LoginInProgress sees the running task and ConnectInternal
            // rejects overlapping calls.
            _loginToCIdTask = _connectionManager.LoginToCId(authToken);
            var loginResult = await _loginToCIdTask.HandleCancellation();
            // A null result from HandleCancellation ends the attempt with no log, reschedule or
            // event.
            if (loginResult is null)
            {
                return;
            }

            if (loginResult.Succeed)
            {
                // Clearing the reason makes IsServerDisconnectedManually false, so later failures
                // are retried again.
                _latestServerDisconnectReason = null;
                _logger.Info($"{callerName} connected successfully");
            }
            else
            {
                _logger.Info($"{callerName} connection failed. {loginResult.Error}");
                // After a manual server disconnect the failure is not retried, and LoginFailed is
                // raised only when the reset checker says the credentials must be reset, so
                // AutoConnectDaemon can show the login screen.
                if (IsServerDisconnectedManually)
                {
                    _logger.Info($"{nameof(OnResume)}: schedule reconnect rejected. Details: {nameof(IsServerDisconnectedManually)}: {IsServerDisconnectedManually}");

                    if (loginResult.Error is not null && _authCredentialsResetChecker.ShouldResetCredentials(loginResult.Error))
                    {
                        _logger.Info("Requesting logout because of expired token");
                        LoginFailed?.Raise(loginResult.Error);
                    }

                    return;
                }

                // Any other failure schedules a retry and notifies listeners; AutoConnectDaemon
                // turns that into a login screen only for credential errors.
                ScheduleReconnect(_reconnectionDelayProvider.GetDelayBetweenAttempts());
                LoginFailed?.Raise(loginResult.Error.NotNull());
            }
        }

        private void ScheduleReconnect(TimeSpan nextDelay, [CallerMemberName] string callerName = null)
        {
            // Replacing any existing timer keeps at most one pending reconnect.
            StopAndDisposeReconnectTimer();

            _logger.Info($"{callerName} successfully scheduled the reconnection timer with Interval = {nextDelay.TotalMilliseconds} milliseconds");
            // The timer is periodic, but OnReconnectTimerTick disposes it on its first tick, so
            // each schedule yields one attempt.
            _reconnectTimer = _activeStateMainThreadTimerFactory.CreateActiveStateMainThreadTimer(OnReconnectTimerTick, nextDelay, true, Core.Tools.Implementation.Threading.Timers.ScheduleMode.Periodic);
        }

        private void OnCidConnectionLost()
        {
            // No reconnect when the user disconnected CId, when it is Ready again by the time the
            // event is handled, or while paused; OnResume covers the paused case later.
            if (IsCIdDisconnectedManually || IsCIdConnectionReady || IsPaused)
            {
                _logger.Info($"{nameof(OnCidConnectionLost)}: schedule reconnect rejected. Details: " + $"IsDisconnectedManually: {IsCIdDisconnectedManually}, " + $"{nameof(IsPaused)}: {IsPaused}, " + $"{nameof(CIdConnectionState)}: {CIdConnectionState}");
            }
            else
            {
                ScheduleReconnect(_reconnectionDelayProvider.GetDelayBetweenAttempts());
            }
        }

        private void OnServerDisconnected(DisconnectReason disconnectReason)
        {
            // Recorded before branching because IsServerDisconnectedManually and later login
            // failures read it.
            _latestServerDisconnectReason = disconnectReason;

            // Another user took the session: CId is disconnected with the manual reason and a
            // LogoutNeeded error is raised, which AutoConnectDaemon answers by resetting the
            // connection and showing the login screen; no reconnect is scheduled.
            if (_latestServerDisconnectReason == DisconnectReason.OtherUser)
            {
                _logger.Info($"{nameof(OnServerDisconnected)}: schedule reconnect not needed: " + $"{nameof(disconnectReason)}: {disconnectReason}, requesting logout ");
                DisconnectFromCIdIfNeeded(DisconnectReason.DisconnectManually);
                LoginFailed?.Raise(new Error(LogoutNeededErrorCode));
            }
            else if (_latestServerDisconnectReason == DisconnectReason.DisconnectManually || IsPaused || ServerCurrentUser is null || ServerConnectionState == ServerConnectionState.Autobahn)
            {
                // Rejected when the disconnect was manual, while paused, when no trader account is
                // known to log back into, or in the Autobahn state.
                _logger.Info($"{nameof(OnServerDisconnected)}: schedule reconnect rejected. Details: " + $"{nameof(_latestServerDisconnectReason)}: {_latestServerDisconnectReason}, " + $"{nameof(IsPaused)}: {IsPaused}, " + $"Can login: {_cIdLoginPersistenceManager.TryGetAuthToken(out _)}, " + $"ServerCurrentUser: {ServerCurrentUser.ToStringOrNullValue()}, " + $"{nameof(ServerConnectionState)}: {ServerConnectionState}");
            }
            else
            {
                // For any other reason CId is also dropped, with BrokerError, if it is still
                // Ready, so the timed reconnect logs both in again through ConnectInternal.
                DisconnectFromCIdIfNeeded(DisconnectReason.BrokerError);
                ScheduleReconnect(_reconnectionDelayProvider.GetDelayBetweenAttempts());
            }
        }

        private void DisconnectFromCIdIfNeeded(DisconnectReason reason)
        {
            // Only a Ready CId connection is disconnected; other states are left alone.
            if (!IsCIdConnectionReady)
            {
                return;
            }

            _logger.Info("Disconnect from CId");
            _connectionManager.DisconnectFromCId(reason);
        }

        private async void OnReconnectTimerTick()
        {
            _logger.Info(nameof(OnReconnectTimerTick) + " Tick()");
            // Stopping first keeps the periodic timer from firing again during the awaits below.
            StopAndDisposeReconnectTimer();

            // The suspension check applies only to builds with CrossBrokerType None, using the
            // build's own broker name.
            if (_buildConfiguration.CrossBrokerType == CrossBrokerType.None && _brokerIsSuspendedProvider.IsSuspended(_buildConfiguration.OriginalImmutableSimplifiedName))
            {
                _logger.Info($"{nameof(OnReconnectTimerTick)} rejected. Connection was suspended.");
                return;
            }

            // The proxy list is kept only if the app was deactivated since the last attempt and
            // some proxy is still connected; otherwise a new list is downloaded before logging in.
            if (CanReconnectToTheSameProxyList())
            {
                _logger.Info($"Skip downloading of new proxy list because the previous one was ok");
            }
            else
            {
                await _proxyListRepository.ForceDownloadNewListAsync();
            }

            // Clears the deactivation flag and proxy quality data so the next tick judges the list
            // afresh.
            ResetProxyQualityState();
            await ConnectInternal();
        }

        private bool CanReconnectToTheSameProxyList()
        {
            return _wasInDeactivatedState && _proxyQualityService.HasAnyConnectedProxy();
        }

        private void ResetProxyQualityState()
        {
            _logger.Debug(nameof(ResetProxyQualityState));

            _wasInDeactivatedState = false;
            _proxyQualityService.Clear();
        }

        private void StopAndDisposeReconnectTimer()
        {
            // Returns early when no timer exists, and nulls the field after disposal, so repeated
            // calls do nothing.
            if (_reconnectTimer is null)
            {
                return;
            }

            _logger.Info("Cancel current reconnection");

            _reconnectTimer.Stop();
            _reconnectTimer.Dispose();
            _reconnectTimer = null;
        }

        private void ApplicationDeactivated()
        {
            _logger.Debug(nameof(ApplicationDeactivated));
            // Read by CanReconnectToTheSameProxyList and cleared by ResetProxyQualityState.
            _wasInDeactivatedState = true;
        }

        public void Dispose()
        {
            _connectionManager.CId.ConnectionLost -= OnCidConnectionLost;
            _connectionManager.Server.Disconnected -= OnServerDisconnected;

            _pauseTokensCounter.LastTokenDisposed -= OnResume;
            _applicationState.Deactivated -= ApplicationDeactivated;

            // Stops a pending reconnect; pause tokens already handed out are not touched.
            StopAndDisposeReconnectTimer();
        }

        private const string LogoutNeededErrorCode = "LogoutNeeded";
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AutoConnectService));

        private readonly IActiveStateMainThreadTimerFactory _activeStateMainThreadTimerFactory;

        private readonly IForegroundApplicationState _applicationState;
        private readonly IBrokerIsSuspendedProvider _brokerIsSuspendedProvider;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdLoginPersistenceManager _cIdLoginPersistenceManager;
        private readonly IConnectionManager _connectionManager;
        /// <summary>
        /// Counts outstanding Pause tokens; disposing the last one raises LastTokenDisposed, which
        /// triggers OnResume.
        /// </summary>
        private readonly DisposableTokensCounter _pauseTokensCounter = new DisposableTokensCounter();
        private readonly IProxyListRepository _proxyListRepository;
        private readonly Mobile.Infrastructure.Server.Connections.BestProxy.Quality.IProxyQualityService _proxyQualityService;
        private readonly ICIdAuthCredentialsResetChecker _authCredentialsResetChecker;
        private readonly IReconnectionDelayProvider _reconnectionDelayProvider;
        /// <summary>
        /// Null until the first server disconnect and again after each successful login.
        /// </summary>
        private DisconnectReason? _latestServerDisconnectReason;
        
        /// <summary>
        /// Last started login, kept only to answer LoginInProgress.
        /// </summary>
        private Task<CIdTokenAuthenticationResult> _loginToCIdTask;
        private IActiveStateMainThreadTimer _reconnectTimer;
        private bool _wasInDeactivatedState;
    }
}
