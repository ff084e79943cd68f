/*
 * Base for timer factories: keeps every timer it registers until that timer's Disposed event
 * fires, so the factory's Dispose can dispose all timers still alive.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Threading.Timers;


namespace Core.Tools.Implementation.Threading.Timers
{
	public abstract class DispatcherTimerFactory
	{
		#region Fields

		private readonly object _lockObject = new();
		private readonly HashSet<IDispatcherTimer> _timers = new();

		#endregion


		#region Methods

		protected void RegisterTimer(IDispatcherTimer dispatcherTimer)
		{
			lock (_lockObject)
			{
				_timers.Add(dispatcherTimer);
				dispatcherTimer.Disposed += OnTimerDisposed;
			}
		}

		private void OnTimerDisposed(DispatcherTimer dispatcherTimer)
		{
			lock (_lockObject)
			{
				dispatcherTimer.Disposed -= OnTimerDisposed;
				_timers.Remove(dispatcherTimer);
			}
		}

		public void Dispose()
		{
			IDispatcherTimer[] timersCopy;
			lock (_lockObject)
			{
				// The set is copied and cleared under the lock, and the timers are disposed
				// outside it. Each timer's Dispose raises Disposed, which calls OnTimerDisposed,
				// and that handler takes the lock again to remove an entry that is no longer
				// present.
				timersCopy = _timers.ToArray();
				_timers.Clear();
			}

			foreach (var timer in timersCopy)
			{
				timer.Dispose();
			}
		}

		#endregion
	}
}
