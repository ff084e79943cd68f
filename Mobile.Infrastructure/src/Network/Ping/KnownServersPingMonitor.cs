/*
 * Periodically pings a fixed list of known servers and keeps the latest results and the latest
 * error for callers to read. A periodic timer starts only once the app is in the foreground, fires
 * first after InitialPingDelay, and then fires every PingPeriod. Each tick, and each allowed
 * ForceRefresh, starts a singular async operation that runs Refresh. Refresh pings every address
 * PingAttempts times, with PingAttemptTimeout per attempt, and stores a KnownServersPingResult
 * with start and end times. A network disconnect cancels a running refresh.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Mobile.Domain.Async;
using Mobile.Domain.Network;
using Mobile.Domain.Time;
using Mobile.Domain.Timers;
using Mobile.Infrastructure.Application.States;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Network.Ping
{
    public class KnownServersPingMonitor : IKnownServersPingMonitor, IDisposable
    {
        public static readonly System.TimeSpan PingPeriod = 30.Minutes();
        public static readonly System.TimeSpan InitialPingDelay = 15.Seconds();
        public static readonly System.TimeSpan MaxForceRefreshRepeatTimeSpan = 5.Minutes();
        public static readonly System.TimeSpan PingAttemptTimeout = 5.Seconds();
        public const int PingAttempts = 5;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(KnownServersPingMonitor));
        private readonly ICustomPingService _customPingService;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly IReadOnlyCollection<string> _ipAddresses;
        private readonly ILocalTimeService _localTimeService;
        private readonly INetworkStateProvider _networkStateProvider;
        private readonly IActiveStateMainThreadTimer _timer;
        private readonly ISingularAsyncOperation _updateOperation;
        /// <summary>
        /// Time of the last accepted ForceRefresh. It is null until one happens and is cleared on
        /// every timer tick, so a scheduled ping also resets the force-refresh limit.
        /// </summary>
        private System.DateTime? _forceRefreshTime;
        /// <summary>
        /// Guards against overlapping refreshes. It stays set for the whole ping run and is reset
        /// in finally.
        /// </summary>
        private bool _isRefreshing;
        /// <summary>
        /// Written only when a ping fails with an unexpected exception, and never cleared. It can
        /// therefore be older than the latest successful results.
        /// </summary>
        private System.Exception _lastException;
        private KnownServersPingResult? _lastResults;

        public KnownServersPingMonitor(
            ICustomPingService customPingService,
            IKnownServersListProvider knownServersListProvider,
            IForegroundApplicationState foregroundApplicationState,
            IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory,
            ILocalTimeService localTimeService,
            INetworkStateProvider networkStateProvider,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _customPingService = customPingService;
            _foregroundApplicationState = foregroundApplicationState;
            _localTimeService = localTimeService;
            _networkStateProvider = networkStateProvider;
            _networkStateProvider.Changed += NetworkStateProviderChanged;

            _ipAddresses = knownServersListProvider.GetList();

            _timer = activeStateMainThreadTimerFactory.Create(ScheduleMode.Periodic);
            _timer.Tick += OnTimerTick;
            // The first tick comes after the short initial delay. OnTimerTick then switches the
            // interval to the regular period.
            _timer.Interval = InitialPingDelay;
            _updateOperation = singularAsyncOperationFactory.Create(nameof(KnownServersPingMonitor), Refresh);

            // If the app is not yet in the foreground, the timer waits for the first activation.
            // Activate then unsubscribes, so later activations do not restart the timer.
            if (_foregroundApplicationState.IsActive)
            {
                Activate();
            }
            else
            {
                _foregroundApplicationState.Activated += OnForegroundApplicationStateActivated;
            }
        }

        public void ForceRefresh()
        {
            if (_isRefreshing)
            {
                _logger.Info("Force refreshed skipped. Already refreshing.");
                return;
            }

            // With no earlier force refresh the time is null, the lifted comparison is false, and
            // the refresh goes ahead. Example: after a force at minute 0, a call at minute 3 is
            // skipped because 0 + 5 > 3, while a call at minute 6 proceeds.
            if (_forceRefreshTime + MaxForceRefreshRepeatTimeSpan > _localTimeService.LocalUtcNow)
            {
                _logger.Info("Force refreshed skipped. Too many attempts.");
                return;
            }

            _timer.Stop();
            _timer.Start();
            _forceRefreshTime = _localTimeService.LocalUtcNow;
            StartRefresh();
        }

        public KnownServersPingResult? TryGetLastResults() => _lastResults;

        public System.Exception TryGetLastException() => _lastException;

        private void NetworkStateProviderChanged()
        {
            // Only a disconnect triggers a reaction. Reconnecting does not start a ping, which
            // waits for the next tick or a ForceRefresh.
            if (_networkStateProvider.NetworkState == NetworkState.Disconnected)
            {
                _logger.Info("Stopping");
                _updateOperation.Cancel();
            }
        }

        private void OnTimerTick()
        {
            _timer.Interval = PingPeriod;
            _forceRefreshTime = default;
            StartRefresh();
        }

        private void StartRefresh()
        {
            _updateOperation.Start();
        }

        private async Task Refresh(IPublicCancellationToken token)
        {
            // Ticks and forced refreshes start the operation whatever the network state, so the
            // state is checked here. When disconnected, nothing is pinged and the previous results
            // stay.
            if (_networkStateProvider.NetworkState == NetworkState.Disconnected)
            {
                _logger.Info("Disconnected from network. Skip ping");
                return;
            }

            // This is a second guard alongside the one in ForceRefresh, because timer ticks also
            // start refreshes.
            if (_isRefreshing)
            {
                return;
            }

            _isRefreshing = true;
            // Start and end times both come from the local time service, so the stored pair spans
            // the whole run across all addresses.
            var startTime = _localTimeService.LocalUtcNow;
            try
            {
                var pingResults = await _customPingService.PingEachAsync(
                    _ipAddresses,
                    PingAttempts,
                    PingAttemptTimeout,
                    token);

                _lastResults = new KnownServersPingResult(
                    startTime,
                    _localTimeService.LocalUtcNow,
                    pingResults);
            }
            catch (NotSupportedException)
            {
                // no need to log exception
            }
            catch (OperationCanceledException)
            {
                // no need to log exception
            }
            catch (Exception ex)
            {
                // Unsupported pings and cancellations are dropped silently above. Every other
                // failure is kept here and logged, while _lastResults keeps its earlier value.
                _lastException = ex;
                _logger.InfoException(ex, "Exception during ping");
            }
            finally
            {
                _isRefreshing = false;
            }
        }

        private void OnForegroundApplicationStateActivated()
        {
            Activate();
        }

        private void Activate()
        {
            UnsubscribeFromActiveState();
            _timer.Start();
        }

        private void UnsubscribeFromActiveState()
        {
            _foregroundApplicationState.Activated -= OnForegroundApplicationStateActivated;
        }

        /// <summary>
        /// Detaches from the timer and network events before disposing the operation and the timer.
        /// It also removes the activation handler in case the app never became active.
        /// </summary>
        public void Dispose()
        {
            _timer.Tick -= OnTimerTick;
            _networkStateProvider.Changed -= NetworkStateProviderChanged;

            _updateOperation.Dispose();
            UnsubscribeFromActiveState();
            _timer.Dispose();
        }
    }
}
