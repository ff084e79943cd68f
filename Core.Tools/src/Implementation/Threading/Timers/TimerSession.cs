/*
 * One run of a dispatcher timer: posts tick requests to a thread dispatcher and raises Tick there
 * unless the session has been disposed in the meantime.
 */
using System;
using System.Threading;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Timers;


namespace Core.Tools.Implementation.Threading.Timers
{
	public class TimerSession : ITimerSession
	{
		#region Fields

		private readonly IThreadDispatcher _threadDispatcher;
		private bool _isDisposed;

		#endregion


		#region .ctor

		public TimerSession(IThreadDispatcher threadDispatcher)
		{
			_threadDispatcher = threadDispatcher;
		}

		#endregion


		#region Methods implementation of ITimerSession

		public event Action Tick;

		public void RaiseTickPostponed(TimerPriority priority)
		{
			// Posted with no cancellation, so a tick queued before Dispose still runs; the
			// disposed check in RaiseTick then drops it.
			_threadDispatcher.ExecuteAsync(RaiseTick, priority.ToDispatcherPriority(),
				CancellationToken.None);
		}

		private void RaiseTick()
		{
			if (_isDisposed)
			{
				return;
			}

			Tick.Raise();
		}

		#endregion

		#region Implementation of IDisposable

		public void Dispose()
		{
			// Only marks the session disposed; handlers stay attached, and the owner removes them.
			_isDisposed = true;
		}

		#endregion
	}
}
