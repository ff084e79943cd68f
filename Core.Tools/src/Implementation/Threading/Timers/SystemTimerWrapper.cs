/*
 * Thin ISystemTimer over System.Threading.Timer. The callback runs on a thread-pool thread, the
 * timer state argument is ignored, and -1 for due time or period means infinite.
 */
using System;
using System.Threading;


namespace Core.Tools.Implementation.Threading.Timers
{
	public class SystemTimerWrapper : ISystemTimer
	{
		#region Fields

		private readonly Timer _timer;

		#endregion


		#region .ctor

		public SystemTimerWrapper(Action callback, int dueTime, int period)
		{
			_timer = new Timer(_ => callback(), null, dueTime, period);
		}

		#endregion


		#region Methods implementation of ISystemTimer

		public bool Change(int dueTime, int period)
		{
			return _timer.Change(dueTime, period);
		}

		public bool Change(TimeSpan dueTime, TimeSpan period)
		{
			return _timer.Change(dueTime, period);
		}

		#endregion


		#region Implementation of IDisposable

		public void Dispose()
		{
			_timer.Dispose();
		}

		#endregion
	}
}
