/*
 * Singleton factory for UI-thread timers. Every timer it creates waits for each handler to finish
 * before counting the next interval, and is registered so the factory's Dispose also disposes it.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Core.Tools.Threading.Timers;


namespace Core.Tools.Implementation.Threading.Timers
{
	[Export(
		InstanceKind.Singleton,
		typeof(IUIThreadTimerFactory))]
	public class UIThreadTimerFactory : DispatcherTimerFactory, IUIThreadTimerFactory
	{
		#region Fields

		private readonly ISystemTimersFactory _systemTimersFactory;
		private readonly IUIThreadDispatcher _threadDispatcher;
		private readonly ITimerSessionFactory _timerSessionFactory;

		#endregion


		#region .ctor

		public UIThreadTimerFactory(
			IUIThreadDispatcher threadDispatcher,
			ISystemTimersFactory systemTimersFactory,
			ITimerSessionFactory timerSessionFactory)
		{
			_threadDispatcher = threadDispatcher;
			_systemTimersFactory = systemTimersFactory;
			_timerSessionFactory = timerSessionFactory;
		}

		#endregion


		#region Implementation of IUIThreadTimerFactory

		public IUIThreadTimer Create()
		{
			var uiThreadTimer = new UIThreadTimer(_threadDispatcher, _systemTimersFactory, _timerSessionFactory)
			{
				ScheduleMode = ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks
			};
			// Registered so that DispatcherTimerFactory.Dispose can dispose it, unless it has
			// already been disposed and removed.
			RegisterTimer(uiThreadTimer);

			return uiThreadTimer;
		}

		#endregion
	}
}
