/*
 * DispatcherTimer whose ticks are raised on the UI thread through the UI thread dispatcher; it
 * adds no behavior of its own.
 */
using Core.Tools.Threading;
using Core.Tools.Threading.Timers;


namespace Core.Tools.Implementation.Threading.Timers
{
	public class UIThreadTimer : DispatcherTimer, IUIThreadTimer
	{
		#region .ctor

		public UIThreadTimer(
			IUIThreadDispatcher threadDispatcher,
			ISystemTimersFactory systemTimersFactory,
			ITimerSessionFactory timerSessionFactory) :
				base(threadDispatcher, systemTimersFactory, timerSessionFactory)
		{
		}

		#endregion
	}
}
