/*
 * Measures round-trip latency to the server through the time synchronisation strategy and derives
 * the minimum, last and averaged values. While the strategy is ready, it sends server-time
 * requests one at a time, each timed by a stopwatch. Replies go into a 20-entry queue that drops
 * its oldest entry. Until the queue is full, each reply triggers the next request at once. After
 * that, the lowest latency in the queue becomes CurrentMinLatency and the 60-second timer
 * schedules the next request. Losing readiness stops the timer and clears all results.
 */
using System;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;
using Core.Tools.Time;
using Core.Tools.Time.Ticks;
using JetBrains.Annotations;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Time;

namespace Mobile.Domain.Latency
{
	[Export(typeof(IServerLatencyMeasureService))]
	public sealed class ServerLatencyMeasureService : ReadyStatusProviderBase, IServerLatencyMeasureService
	{
		private const int MaxMeasures = 20;
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ServerLatencyMeasureService");
		private readonly IAverageLatencyCalculator _averageLatencyCalculator;
		private readonly ILatencyMeasurementFactory _latencyMeasurementFactory;
		private readonly IFixedSizeQueue _latencyMeasurements;
		private readonly ILongTickProvider _longTickProvider;
		private readonly IStopwatchFactory _stopwatchFactory;
		private readonly IPowerConsumingMainThreadTimer _timer;
		private readonly ITimeSynchronizeStrategy _timeSyncStrategy;

		[CanBeNull]
		private ILatencyMeasurement _currentMinLatency;

		/// <summary>
		/// Non-null exactly while a request is outstanding; it blocks a second request and makes
		/// replies that arrive with no request pending be ignored.
		/// </summary>
		[CanBeNull]
		private IStopwatch _lastRequestStopWatch;

		public ServerLatencyMeasureService(
			ITimeSynchronizeStrategy timeSyncStrategy,
			ILatencyMeasurementFactory latencyMeasurementFactory,
			ILongTickProvider longTickProvider,
			IPowerConsumingMainThreadTimerFactory threadTimerFactory,
			IFactory<int, IAverageLatencyCalculator> averageLatencyCalculatorFactory,
			IStopwatchFactory stopwatchFactory,
			IFactory<int, IFixedSizeQueue> queueFactory)
			: base(ThreadKind.MainThread)
		{
			_timeSyncStrategy = timeSyncStrategy;
			_latencyMeasurementFactory = latencyMeasurementFactory;
			_longTickProvider = longTickProvider;
			_stopwatchFactory = stopwatchFactory;
			// The average uses only the last 10 of the up to 20 stored latencies.
			_averageLatencyCalculator = averageLatencyCalculatorFactory.Create(10);
			_timer = threadTimerFactory.Create(
				SendRequest,
				TimeSpan.FromSeconds(60),
				false,
				TimerPriority.Lowest,
				ScheduleMode.SkipToAvoidPeakLoad);

			_latencyMeasurements = queueFactory.Create(MaxMeasures);

			SendRequest();

			_timeSyncStrategy.IsReadyChanged += OnTimeSyncStrategyIsReadyChanged;
			_timeSyncStrategy.ServerTimeReceived += OnServerDateTimeResponse;
		}

		[CanBeNull]
		public ILatencyMeasurement CurrentMinLatency
		{
			get { return _currentMinLatency; }
			// This is the only setter that updates IsReady and raises LatencyChanged, so changing
			// CurrentLatency or CurrentAverageLatency alone raises nothing.
			private set
			{
				_currentMinLatency = value;
				IsReady = _currentMinLatency != null;
				LatencyChanged.Raise();
			}
		}

		[CanBeNull]
		public double? CurrentLatency { get; private set; }

		[CanBeNull]
		public double? CurrentAverageLatency { get; private set; }

		public event Action LatencyChanged;

		/// <summary>
		/// Regaining readiness starts a new burst of requests. Losing it resets every value, and
		/// setting CurrentMinLatency last makes IsReady false and raises LatencyChanged after the
		/// other values are already null.
		/// </summary>
		private void OnTimeSyncStrategyIsReadyChanged()
		{
			if (_timeSyncStrategy.IsReady)
			{
				SendRequest();
				return;
			}

			_timer.Stop();
			_latencyMeasurements.Clear();
			_lastRequestStopWatch = null;
			CurrentLatency = null;
			CurrentAverageLatency = null;
			CurrentMinLatency = null;
			_logger.Info("Disconnected, latency measures cleared");
		}

		private void SendRequest()
		{
			if (_timeSyncStrategy.IsReady == false)
				return;

			if (_lastRequestStopWatch != null)
				return;

			_lastRequestStopWatch = _stopwatchFactory.Create();
			_lastRequestStopWatch.Start();

			// The timer is stopped while a request is outstanding and restarted only when a reply
			// arrives with the queue full.
			_timer.Stop();
			_timeSyncStrategy.SendRequestServerTime();
		}

		private void OnServerDateTimeResponse(DateTime serverDateTime)
		{
			if (_timeSyncStrategy.IsReady == false)
				return;

			if (_lastRequestStopWatch == null)
				return;

			SaveResponse(serverDateTime);
			// Once full, the queue stays full because each enqueue drops the oldest entry. After
			// the first burst every reply takes this branch, and the minimum is taken over the
			// last 20 replies.
			if (_latencyMeasurements.IsFull)
			{
				UpdateCurrentLatencyAndStartTimer();
			}
			else
			{
				SendRequest();
			}
		}

		private void UpdateCurrentLatencyAndStartTimer()
		{
			CurrentMinLatency = _latencyMeasurements.GetItems().OrderBy(measurement => measurement.Latency).First();

			_timer.Start();
			_logger.Trace("Measured round-trip server latency: {0}", CurrentMinLatency?.Latency);
		}

		private void SaveResponse(DateTime serverTime)
		{
			// Read first so that GetServerTime later counts elapsed time from the moment of this
			// reply.
			long ticksAfterResponse = _longTickProvider.MillisecondsCount;

			_lastRequestStopWatch.Stop();
			CurrentLatency = _lastRequestStopWatch.Elapsed.TotalMilliseconds;

			ILatencyMeasurement measurement = _latencyMeasurementFactory.Create(CurrentLatency.Value, ticksAfterResponse, serverTime);
			_latencyMeasurements.Enqueue(measurement);
			// Clearing the stopwatch here lets the next SendRequest go out.
			_lastRequestStopWatch = null;

			_logger.Trace("Measured round-trip latency: {0}ms", measurement.Latency);

			var measurements = _latencyMeasurements.GetItems().Select(measurement => measurement.Latency);
			CurrentAverageLatency = _averageLatencyCalculator.GetAverage(measurements);
		}

		public void Dispose()
		{
			_timeSyncStrategy.IsReadyChanged -= OnTimeSyncStrategyIsReadyChanged;
			_timeSyncStrategy.ServerTimeReceived -= OnServerDateTimeResponse;
			// Also disposes the time synchronisation strategy it was given.
			_timeSyncStrategy.Dispose();

			_timer.Tick -= SendRequest;
			_timer.Dispose();
		}
	}
}
