using System;
using System.Threading;
using Core.Tools.Extensions;
using Core.Tools.Threading;

namespace Core.Tools.Implementation.Threading
{
	/// <summary>
	/// Raises Raised on a thread-pool thread once the delay has passed since the first request
	/// made while no raise was pending; requests made meanwhile are served by that same raise.
	/// </summary>
	public class ThreadPoolDeferredEvent : IDeferredEvent
	{
		private readonly TimeSpan _delay;
		private readonly Timer _timer;
		private volatile bool _isDisposed;
		private int _isScheduled;

		public ThreadPoolDeferredEvent(TimeSpan delay)
		{
			_delay = delay;
			_timer = new Timer(OnTimer, null, Timeout.Infinite, Timeout.Infinite);
		}

		public event Action Raised;

		public void RaiseIfNeeded()
		{
			if (_isDisposed)
			{
				return;
			}

			if (Interlocked.CompareExchange(ref _isScheduled, 1, 0) == 0)
			{
				_timer.Change(_delay, Timeout.InfiniteTimeSpan);
			}
		}

		private void OnTimer(object state)
		{
			// Cleared before raising, so a request made while the handlers run schedules a new raise.
			Interlocked.Exchange(ref _isScheduled, 0);

			if (!_isDisposed)
			{
				Raised.Raise();
			}
		}

		public void Dispose()
		{
			_isDisposed = true;
			_timer.Dispose();
		}
	}
}
