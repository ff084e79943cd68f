/*
 * Factory that builds deferred events. Events for the main thread use power-consuming main-thread
 * timers with a fixed idle limit of MaxIdleTick ticks, and the NotImportant thread kind maps to
 * ThreadPoolDeferredEvent.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;


namespace Core.Tools.Implementation.Threading
{
	[Export(
		InstanceKind.Singleton,
		typeof(IDeferredEventsFactory))]
	public class DeferredEventsFactory : IDeferredEventsFactory
	{
		#region Constants

		/// <summary>
		/// Number of idle ticks after which a DeferredEvent stops its timer.
		/// </summary>
		public const int MaxIdleTick = 10;

		#endregion


		#region Fields

		private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;

		#endregion


		#region .ctor

		public DeferredEventsFactory(IPowerConsumingMainThreadTimerFactory timerFactory)
		{
			_timerFactory = timerFactory;
		}

		#endregion


		#region Methods implementation of IDeferredEventsFactory

		public IDeferredEvent Create(TimeSpan minDelay, int maxScheduledTickCount)
		{
			return Create(minDelay, maxScheduledTickCount, TimerPriority.Normal);
		}

		public IDeferredEvent Create(TimeSpan delay)
		{
			// With maxScheduledTickCount 1, any tick that finds at least one pending request
			// raises the event, so the event fires at most once per delay.
			return Create(delay, 1);
		}

		public IDeferredEvent Create(TimeSpan minDelay, int maxScheduledTickCount, TimerPriority timerPriority)
		{
			return new DeferredEvent(minDelay, maxScheduledTickCount, MaxIdleTick, timerPriority, _timerFactory);
		}

		public IDeferredEvent Create(TimeSpan delay, ThreadKind threadKind)
		{
			// Main selects the timer-based DeferredEvent, and any value other than Main or
			// NotImportant throws.
			switch (threadKind)
			{
				case ThreadKind.Main:
					return Create(delay);
				case ThreadKind.NotImportant:
					return new ThreadPoolDeferredEvent(delay);
				default:
					throw new ArgumentOutOfRangeException(nameof(threadKind), threadKind, null);
			}
		}

		#endregion
	}
}
