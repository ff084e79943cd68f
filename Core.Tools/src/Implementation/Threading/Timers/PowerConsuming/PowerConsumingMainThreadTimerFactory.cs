/*
 * Creates main-thread dispatcher timers and registers each one with the base factory, so they are
 * disposed together with it. One overload only sets the schedule mode; the other also sets
 * interval, tick handler and priority, and can start the timer. By default the timer waits for
 * each handler to finish before counting the next interval.
 */
using System;
using Core.Tools.Threading;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;


namespace Core.Tools.Implementation.Threading.Timers.PowerConsuming
{
	public sealed class PowerConsumingMainThreadTimerFactory : DispatcherTimerFactory,
																IPowerConsumingMainThreadTimerFactory
	{
		#region Fields

		private readonly ISystemTimersFactory _systemTimersFactory;
		private readonly IMainThreadDispatcher _threadDispatcher;
		private readonly ITimerSessionFactory _timerSessionFactory;

		#endregion


		#region .ctor

		public PowerConsumingMainThreadTimerFactory(
			IMainThreadDispatcher threadDispatcher,
			ISystemTimersFactory systemTimersFactory,
			ITimerSessionFactory timerSessionFactory)
		{
			_threadDispatcher = threadDispatcher;
			_systemTimersFactory = systemTimersFactory;
			_timerSessionFactory = timerSessionFactory;
		}

		#endregion


		#region Methods implementation of PowerConsumingMainThreadTimerFactory

		public IPowerConsumingMainThreadTimer Create(ScheduleMode scheduleMode =
			ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks)
		{
			// Schedule mode is set before registration and before any start, so the first tick
			// already follows it.
			var timer = new PowerConsumingMainThreadTimer(_threadDispatcher, _systemTimersFactory, _timerSessionFactory)
			{
				ScheduleMode = scheduleMode
			};
			RegisterTimer(timer);

			return timer;
		}

		public IPowerConsumingMainThreadTimer Create(Action onTick, TimeSpan interval, bool started = false,
													TimerPriority priority = TimerPriority.Normal,
													ScheduleMode scheduleMode =
														ScheduleMode.
															WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks)
		{
			var timer = Create(scheduleMode);

			// Interval and priority are set while the timer is still stopped, so the setters do
			// not trigger the restart they perform on a running timer.
			timer.Interval = interval;
			timer.Tick += onTick;
			timer.Priority = priority;

			// Started only on request; otherwise the caller must call Start.
			if (started)
			{
				timer.Start();
			}

			return timer;
		}

		#endregion
	}
}
