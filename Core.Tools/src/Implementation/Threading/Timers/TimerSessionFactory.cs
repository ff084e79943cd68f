/*
 * Creates one TimerSession for the given dispatcher; DispatcherTimer calls it on each Start.
 */
using Core.Tools.Threading;
using Core.Tools.Threading.Timers;


namespace Core.Tools.Implementation.Threading.Timers
{
	public sealed class TimerSessionFactory : ITimerSessionFactory
	{
		#region Methods implementation of ITimerSessionFactory

		public ITimerSession Create(IThreadDispatcher threadDispatcher)
		{
			return new TimerSession(threadDispatcher);
		}

		#endregion
	}
}
