/*
 * Merges bursts of RaiseIfNeeded calls into fewer Raised events, driven by a main-thread timer
 * whose interval is minDelay. The first request starts the timer. On each tick, exactly one
 * pending request raises the event at once, while several pending requests keep postponing it
 * until maxScheduledTickCount ticks have passed since the last raise. With no pending requests,
 * the timer stops after maxIdleTick ticks.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Instrumentation;
using Core.Tools.Threading;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;


namespace Core.Tools.Implementation.Threading
{
	public class DeferredEvent : IDeferredEvent
	{
		#region Static fields

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DeferredEvent");

		#endregion


		#region Fields

		private readonly int _maxIdleTick;
		private readonly int _maxScheduledTickCount;
		private readonly IPowerConsumingMainThreadTimer _timer;
		private bool _isDisposed;
		private string _stackTrace;

		/// <summary>
		/// Ticks since the last raise or timer stop; compared against both limits in OnTick.
		/// </summary>
		private int _timerTickCount;
		/// <summary>
		/// Requests since the last raise. Values above 1 mean requests are still arriving, and
		/// OnTick collapses them back to 1 while it waits.
		/// </summary>
		private int _wasRaiseScheduledCount;

		#endregion


		#region .ctor

		public DeferredEvent(
			TimeSpan minDelay,
			int maxScheduledTickCount,
			int maxIdleTick,
			TimerPriority timerPriority,
			IPowerConsumingMainThreadTimerFactory timerFactory)
		{
			_maxScheduledTickCount = maxScheduledTickCount;
			_maxIdleTick = maxIdleTick;

			_timer = timerFactory.Create();
			_timer.Priority = timerPriority;
			_timer.Interval = minDelay;
			_timer.Tick += OnTick;
		}

		#endregion


		#region Properties implementation of IDeferredEvent

		public event Action Raised;

		public void RaiseIfNeeded()
		{
			// After Dispose, requests are ignored; with test tools enabled, the stack traces of
			// the dispose and of the late call are logged.
			if (_isDisposed)
			{
				if (TestTools.AreEnabled)
				{
					_logger.Warn($"[XT-11578] Dispose stacktrace:\r\n{_stackTrace}");
					_logger.Warn($"[XT-11578] Current stacktrace:\r\n{Environment.StackTrace}");
					_logger.Error("[XT-11578] Investigate ObjectDisposedException.");
				}

				return;
			}

			++_wasRaiseScheduledCount;

			// The timer may have stopped itself after idle ticks, so the first request after that
			// restarts it.
			if (!_timer.IsStarted)
			{
				_timer.Start();
			}
		}

		#endregion


		#region Event handlers

		private void OnTick()
		{
			++_timerTickCount;

			switch (_wasRaiseScheduledCount)
			{
				case 0:
					if (_timerTickCount >= _maxIdleTick)
					{
						StopTimer();
					}

					break;
				// Only one request arrived since the last tick, so the burst is considered over
				// and the event fires.
				case 1:
					DoRaise();
					break;

				default:

					// Example with maxScheduledTickCount 3 and a request before every tick: ticks
					// 1 and 2 reset the count to 1, further requests raise it again, and tick 3
					// raises, so a steady stream fires at most once every 3 ticks.
					if (_timerTickCount >= _maxScheduledTickCount)
					{
						DoRaise();
					}
					else
					{
						_wasRaiseScheduledCount = 1;
					}

					break;
			}
		}

		#endregion


		#region Methods

		private void DoRaise()
		{
			_wasRaiseScheduledCount = 0;
			_timerTickCount = 0;
			Raised.Raise();
		}

		private void StopTimer()
		{
			if (!_timer.IsStarted)
			{
				return;
			}

			_timer.Stop();
			// Resetting the count makes the next start begin a fresh idle and postpone count.
			_timerTickCount = 0;
		}

		#endregion

		#region IDisposable implementation

		public void Dispose()
		{
			_isDisposed = true;

			if (TestTools.AreEnabled)
				_stackTrace = Environment.StackTrace;
			// Unsubscribes before disposing, so a tick that is already posted does not call
			// OnTick.
			_timer.Tick -= OnTick;
			_timer?.Dispose();
		}

		#endregion
	}
}
