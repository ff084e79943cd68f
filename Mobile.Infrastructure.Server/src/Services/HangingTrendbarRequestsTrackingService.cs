/*
 * Counts, per symbol, how many timer ticks each pending trend-bar request has lived through; the
 * check timer starts with the first request and stops when none are left. Callers report start and
 * completion by symbol id and client message id. The tick ages the counters, and both the tick and
 * a completion work out whether a symbol's hanging state flipped. One lock guards the state, and
 * events are raised after it is released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Chart;

namespace Mobile.Infrastructure.Server.Services
{
    /// <summary>
    /// A trend-bar request counts as hanging once it has been pending through a whole check
    /// interval; StatusChanged tells when a symbol gains its first or loses its last hanging request.
    /// </summary>
    [Export(InstanceKind.UniqueInstance, typeof(IHangingTrendbarRequestsTrackingService), typeof(IHangingTrendbarRequestsInfoProvider))]
    public sealed class HangingTrendbarRequestsTrackingService : ReadyStatusProviderBase,
        IHangingTrendbarRequestsTrackingService, IHangingTrendbarRequestsInfoProvider, IDisposable
    {
        /// <summary>
        /// With a 15-second interval, a request started just after a tick hangs about 30 seconds
        /// later, and one started just before a tick hangs about 15 seconds later.
        /// </summary>
        private const int HangingAfterTicks = 2;
        private static readonly TimeSpan CheckInterval = TimeSpan.FromSeconds(15);

        private readonly object _sync = new object();
        // Per symbol: client message id of each pending request and the timer ticks it has seen.
        private readonly Dictionary<long, Dictionary<string, int>> _pendingRequests = new Dictionary<long, Dictionary<string, int>>();
        private readonly IPowerConsumingMainThreadTimer _timer;

        public HangingTrendbarRequestsTrackingService(IPowerConsumingMainThreadTimerFactory timerFactory)
            : base(ThreadKind.Main)
        {
            // Readiness is set without raising events, since the service has nothing to load.
            InitializeIsReadyWithoutTriggeringEvents(true);
            _timer = timerFactory.Create();
            _timer.Interval = CheckInterval;
            _timer.Tick += OnTimerTick;
        }

        public event Action<long> StatusChanged;

        public bool HasHangingRequests(long symbolId)
        {
            lock (_sync)
            {
                return _pendingRequests.TryGetValue(symbolId, out var requests) && requests.Values.Any(IsHanging);
            }
        }

        public void OnRequestedStarted(long symbolId, string clientMessageId)
        {
            lock (_sync)
            {
                if (!_pendingRequests.TryGetValue(symbolId, out var requests))
                {
                    requests = new Dictionary<string, int>();
                    _pendingRequests[symbolId] = requests;
                }

                // Repeating a client message id for the same symbol resets its count to 0.
                requests[clientMessageId] = 0;
            }

            // The first request after an idle spell starts the timer, so ticks run only while
            // requests are pending.
            if (!_timer.IsStarted)
            {
                _timer.Start();
            }
        }

        public void OnRequestCompleted(long symbolId, string clientMessageId)
        {
            bool statusChanged;
            lock (_sync)
            {
                // A completion for an unknown id, or one already completed, is ignored.
                if (!_pendingRequests.TryGetValue(symbolId, out var requests) || !requests.TryGetValue(clientMessageId, out var ticks))
                {
                    return;
                }

                requests.Remove(clientMessageId);
                // Status changes only if the removed request was hanging and no other request for
                // the symbol still is; completing a request that never hung raises nothing.
                statusChanged = IsHanging(ticks) && !requests.Values.Any(IsHanging);
                if (requests.Count == 0)
                {
                    _pendingRequests.Remove(symbolId);
                }

                // Once no symbol has a pending request the timer stops, until OnRequestedStarted
                // starts it again.
                if (_pendingRequests.Count == 0)
                {
                    _timer.Stop();
                }
            }

            if (statusChanged)
            {
                StatusChanged.Raise(symbolId);
            }
        }

        private void OnTimerTick()
        {
            var changedSymbols = new List<long>();
            lock (_sync)
            {
                // A symbol is reported only when it goes from no hanging request to at least one;
                // OnRequestCompleted reports the change back.
                foreach (var (symbolId, requests) in _pendingRequests)
                {
                    var hadHanging = requests.Values.Any(IsHanging);
                    // The keys are copied first because the loop writes values into the dictionary
                    // it is walking.
                    foreach (var clientMessageId in requests.Keys.ToArray())
                    {
                        // Counters stop at HangingAfterTicks, so a long-pending request stays at 2
                        // instead of growing.
                        requests[clientMessageId] = Math.Min(requests[clientMessageId] + 1, HangingAfterTicks);
                    }

                    if (!hadHanging && requests.Values.Any(IsHanging))
                    {
                        changedSymbols.Add(symbolId);
                    }
                }
            }

            // Raised after the lock is released, so handlers run without holding it.
            foreach (var symbolId in changedSymbols)
            {
                StatusChanged.Raise(symbolId);
            }
        }

        private static bool IsHanging(int ticks)
        {
            return ticks >= HangingAfterTicks;
        }

        public void Dispose()
        {
            _timer.Tick -= OnTimerTick;
            _timer.Dispose();
        }
    }
}
