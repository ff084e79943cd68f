/*
 * DispatcherTimer whose ticks are raised on the main thread through the main-thread dispatcher; it
 * adds no behavior of its own.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;


namespace Core.Tools.Implementation.Threading.Timers.PowerConsuming
{
	[Export(
		InstanceKind.NewInstance,
		typeof(IDispatcherTimer),
		typeof(IPowerConsumingMainThreadTimer))]
	public class PowerConsumingMainThreadTimer : DispatcherTimer, IPowerConsumingMainThreadTimer
	{
		#region .ctor

		public PowerConsumingMainThreadTimer(
			IMainThreadDispatcher mainThreadDispatcher,
			ISystemTimersFactory systemTimersFactory,
			ITimerSessionFactory timerSessionFactory) :
				base(mainThreadDispatcher, systemTimersFactory, timerSessionFactory)
		{
		}

		#endregion
	}
}
