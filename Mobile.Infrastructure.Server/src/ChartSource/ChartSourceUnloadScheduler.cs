/*
 * Delays chart source unloading by giving each scheduled source a deadline MaxDelayInSeconds
 * ahead. A single main-thread timer raises UnloadAttempt for every source whose deadline is near,
 * then re-arms itself for the earliest remaining deadline. When the immediate-unload provider is
 * on, scheduling a source or the provider's Updated event processes all pending sources at once.
 * Sources leave the pending set before UnloadAttempt is raised, so a handler may schedule the same
 * source again.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Core.Tools.Threading.Timers;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Time;

namespace Mobile.Infrastructure.Server.ChartSource
{
	[Export(typeof(IChartSourceUnloadScheduler), InstanceKind.InstancePerDependency)]
	public class ChartSourceUnloadScheduler : IChartSourceUnloadScheduler
	{
		public const int MaxDelayInSeconds = 20;
		public const int MinDelayInSeconds = 2;

		public ChartSourceUnloadScheduler(IPowerConsumingMainThreadTimerFactory timerFactory, ILocalTimeService localTimeService,
			IChartSourceImmediateUnloadProvider chartSourceImmediateUnloadProvider)
		{
			_localTimeService = localTimeService;
			_chartSourceImmediateUnloadProvider = chartSourceImmediateUnloadProvider;
			_timer = timerFactory.Create(ScheduleMode.FromCurrentMoment);
			_timer.Tick += ProcessOrigins;
			_chartSourceImmediateUnloadProvider.Updated += FlushOrigins;
		}

		public void ScheduleUnload(IChartSource chartSource)
		{
			// Rescheduling a pending source overwrites its deadline, pushing it back a full 20
			// seconds.
			_scheduledToUnloadChartSources[chartSource] = _localTimeService.LocalNow.AddSeconds(MaxDelayInSeconds);

			if (_chartSourceImmediateUnloadProvider.UnloadImmediate)
			{
				ProcessOrigins();
				return;
			}

			// A running timer is left alone and picks up newer deadlines when it fires and
			// re-arms. Example: A is scheduled at 10:00:00 and B at 10:00:10. The timer fires at
			// 10:00:20 and A is due, but B's deadline of 10:00:30 is not, so the timer restarts
			// with 10 seconds.
			if (_timer.IsStarted)
			{
				return;
			}

			_timer.Interval = TimeSpan.FromSeconds(MaxDelayInSeconds);
			_timer.Start();
		}

		public event Action<IChartSource> UnloadAttempt;

		private void FlushOrigins()
		{
			if (!_chartSourceImmediateUnloadProvider.UnloadImmediate)
			{
				return;
			}

			ProcessOrigins();
		}

		private void ProcessOrigins()
		{
			_timer.Stop();

			// Using DateTime.MaxValue as now makes every pending source due.
			var now = _chartSourceImmediateUnloadProvider.UnloadImmediate ? DateTime.MaxValue : _localTimeService.LocalNow;

			var deadTimeChartSources = GetDeadTimeOrigins(now, out var earliestDeadTime);

			// The loop runs over the returned list, not the dictionary, so removing entries here
			// is allowed.
			foreach (var chartSource in deadTimeChartSources)
			{
				_scheduledToUnloadChartSources.Remove(chartSource);

				UnloadAttempt.Raise(chartSource);
			}

			// MaxValue here means nothing remains pending, so the timer stays stopped.
			if (earliestDeadTime < DateTime.MaxValue)
			{
				_timer.Interval = earliestDeadTime - now;
				_timer.Start();
			}
		}

		private IList<IChartSource> GetDeadTimeOrigins(DateTime now, out DateTime earliestDeadTime)
		{
			earliestDeadTime = DateTime.MaxValue;

			var deadTimeOrigins = new List<IChartSource>();

			// Guarded because AddDays on DateTime.MaxValue would throw
			// ArgumentOutOfRangeException.
			var tomorrow = now == DateTime.MaxValue ? DateTime.MaxValue : now.AddDays(1);
			foreach (var pair in _scheduledToUnloadChartSources)
			{
				var scheduledTime = pair.Value;

				// A source counts as due up to MinDelayInSeconds early. A deadline of 10:00:20 is
				// due from 10:00:18 onward.
				var unloadAttemptTime = scheduledTime.AddSeconds(-MinDelayInSeconds);

				//sometimes, timer was fire nanosecond  before unloadAttemptTime. because of this, chart is never unload.
				//also, don’t change order: first compare with DateTime.Now, and then compare with tomorrow
				//app can be freezed for a long (few minutes) and we need raise UnloadAttempt immediately
				if (unloadAttemptTime <= now || unloadAttemptTime > tomorrow)
				{
					deadTimeOrigins.Add(pair.Key);
				}
				else
				{
					// The deadline, not the earlier attempt time, is used for re-arming, so the
					// next pass runs at the deadline itself.
					if (scheduledTime < earliestDeadTime)
					{
						earliestDeadTime = scheduledTime;
					}
				}
			}

			return deadTimeOrigins;
		}

		public void Dispose()
		{
			_timer.Tick -= ProcessOrigins;
			_chartSourceImmediateUnloadProvider.Updated -= FlushOrigins;
			_timer.Dispose();
		}

		private readonly IChartSourceImmediateUnloadProvider _chartSourceImmediateUnloadProvider;
		private readonly ILocalTimeService _localTimeService;
		private readonly Dictionary<IChartSource, DateTime> _scheduledToUnloadChartSources = new Dictionary<IChartSource, DateTime>();

		private readonly IPowerConsumingMainThreadTimer _timer;
	}
}
