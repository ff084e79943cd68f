/*
 * Timer whose Tick is raised on a dispatcher thread. A System.Threading timer fires on a pool
 * thread, and OnTimer posts the tick through the current session at the timer's priority. The
 * session then raises Tick on the dispatcher thread if the timer is still started. Each Start
 * creates a new session and each Stop disposes it, so ticks posted before Stop are dropped. In
 * WaitForHandlerCompletion mode the system timer is paused until the handler returns, so the
 * interval is measured from the end of each handler. One lock guards all state.
 */
using System;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Timers;


namespace Core.Tools.Implementation.Threading.Timers
{
	public class DispatcherTimer : IDispatcherTimer
	{
		#region Fields

		private readonly object _lockObject = new();

		private readonly ISystemTimer _systemTimer;
		private readonly IThreadDispatcher _threadDispatcher;
		private readonly ITimerSessionFactory _timerSessionFactory;
		private TimeSpan _interval;

		private TimerPriority _priority;
		private ITimerSession _session;

		#endregion


		#region .ctor

		protected DispatcherTimer(
			IThreadDispatcher threadDispatcher,
			ISystemTimersFactory systemTimersFactory,
			ITimerSessionFactory timerSessionFactory)
		{
			_threadDispatcher = threadDispatcher;
			_timerSessionFactory = timerSessionFactory;

			// Created disarmed; -1 for both values means infinite, so nothing fires until Start.
			_systemTimer = systemTimersFactory.Create(OnTimer, -1, -1);
		}

		#endregion


		#region Methods implementation of ITimer

		public bool IsStarted { get; private set; }

		public ScheduleMode ScheduleMode { get; set; }

		public event Action Tick;

		public TimerPriority Priority
		{
			get => _priority;
			set
			{
				lock (_lockObject)
				{
					_priority = value;
					// Restarting a running timer also replaces the session, which discards ticks
					// already posted under the old priority.
					RestartIfStarted();
				}
			}
		}

		public TimeSpan Interval
		{
			get => _interval;
			set
			{
				lock (_lockObject)
				{
					// The system timer accepts milliseconds below uint.MaxValue, or -1 for
					// infinite; anything else is rejected here, before any state changes.
					if (value.TotalMilliseconds >= uint.MaxValue)
					{
						throw new ArgumentOutOfRangeException(
							$"{nameof(Interval)} is too large. Value must be less that {uint.MaxValue} milliseconds");
					}

					if (value.TotalMilliseconds < -1)
					{
						throw new ArgumentOutOfRangeException(
							"Interval must be either non-negative and less than or equal to uint.MaxValue or -1");
					}

					// An unchanged value returns early, so the running period is not reset.
					if (_interval == value)
					{
						return;
					}

					_interval = value;
					RestartIfStarted();
				}
			}
		}

		public void Start()
		{
			lock (_lockObject)
			{
				if (IsStarted)
				{
					return;
				}

				IsStarted = true;
				// A fresh session per start, so stale ticks from an earlier run cannot reach this
				// one.
				_session = _timerSessionFactory.Create(_threadDispatcher);
				_session.Tick += OnSessionTick;
				StartThreadingTimer();
			}
		}

		public void Stop()
		{
			lock (_lockObject)
			{
				if (!IsStarted)
				{
					return;
				}

				// After the session is disposed, ticks it already posted to the dispatcher return
				// without raising Tick.
				_session.Tick -= OnSessionTick;
				_session.Dispose();
				IsStarted = false;
				StopThreadingTimer();
			}
		}

		#endregion


		#region Methods

		private void RestartIfStarted()
		{
			if (!IsStarted)
			{
				return;
			}

			// Called while the lock is held; Monitor locks are reentrant, so Stop and Start take
			// the lock again on the same thread without blocking.
			Stop();
			Start();
		}

		private void StopThreadingTimer()
		{
			_systemTimer.Change(-1, -1);
		}

		private void StartThreadingTimer()
		{
			_systemTimer.Change(Interval, Interval);
		}

		#endregion


		#region Events

		private void OnTimer()
		{
			lock (_lockObject)
			{
				if (!IsStarted)
				{
					return;
				}

				if (this.ScheduleMode == ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks)
				{
					// Stops firing until OnSessionTick restarts the timer after the handler, which
					// keeps at least one interval between ticks.
					StopThreadingTimer();
				}

				_session.RaiseTickPostponed(Priority);
			}
		}

		private void OnSessionTick()
		{
			lock (_lockObject)
			{
				if (IsStarted)
				{
					// Tick handlers run under the lock; they may call Stop, Start or the setters
					// on the dispatcher thread through reentrancy.
					Tick.Raise();

					// IsStarted is checked again because a handler may have stopped the timer.
					if (this.ScheduleMode == ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks &&
						IsStarted)
					{
						StartThreadingTimer();
					}
				}
			}
		}


		#endregion

		#region Implementation of IDisposable

		public bool IsDisposed { get; private set; }

		public void Dispose()
		{
			// Dispose runs only once. It stops the timer, disposes the system timer, drops Tick
			// handlers and raises Disposed so the owning factory can forget this timer.
			if (IsDisposed)
			{
				return;
			}

			IsDisposed = true;

			Stop();
			_systemTimer.Dispose();
			Tick = null;
			Disposed.Raise(this);
		}

		public event Action<DispatcherTimer> Disposed;

		#endregion
	}
}
