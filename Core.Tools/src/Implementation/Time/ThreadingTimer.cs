/*
 * Wraps a System.Threading.Timer whose callback runs on a thread-pool thread. Change re-arms it as
 * a one-shot timer, and ChangeToInfinite disarms it.
 */
using System;
using System.Threading;
using Core.Tools.Time;


namespace Core.Tools.Implementation.Time
{
	public sealed class ThreadingTimer : IThreadingTimer
	{
		#region Fields

		private readonly Timer _timer;

		#endregion


		#region .ctor

		public ThreadingTimer(Action callback, int delay, int period)
		{
			_timer = new Timer(_ => callback(), null, delay, period);
		}

		#endregion


		#region Methods

		public void Change(int delay)
		{
			// The period is set to infinite, so after a Change the callback fires once and then
			// stays idle.
			_timer.Change(delay, Timeout.Infinite);
		}

		public void ChangeToInfinite()
		{
			_timer.Change(Timeout.Infinite, Timeout.Infinite);
		}

		public void Dispose()
		{
			_timer.Dispose();
		}

		#endregion
	}
}
